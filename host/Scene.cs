/*
 * Build sets the data folder, then creates five shared components that every field of their exact
 * type will point to. It then makes the GameHandler, whose public and [SerializeField] fields make
 * and reference turn into a tree of child objects, recursing through each new component. The
 * tables below steer that walk: values sets fields outright, lengths sizes lists, elementTypes
 * swaps list item types, and codeSet skips fields. Once the tree exists, Build fills the skipped
 * fields by reflection, readies the samples the level clones, and lays out the rows of blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using QuadaNia.FX;
using QuadaNia.UI;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds the game's scene as Unity would load it: one object per object that the scripts
    /// reach through their public and [SerializeField] fields, lists as long as the code indexes
    /// them, blank placeholder art, and the scene's own values.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Rows of blocks: the deepest bonus stage (Experiences[7] - 1 rows) plus its 12 rows.
        /// </summary>
        public const int Rows = 49;

        /// <summary>
        /// List sizes keyed by "Type.field". make tries the object's own type name first, then the
        /// class that declares the field. A list with neither key stays empty.
        /// </summary>
        private static Dictionary<string, int> lengths = new Dictionary<string, int>
        {
            { "GameHandler.levels", 9 }, { "Drill.vehicles", 5 }, { "Drill.drillSkins", 18 },
            { "StartView.ButtonTransforms", 3 }, { "StartView.ArrowObjects", 3 }, { "TestCenter.drills", 5 },
            { "UpgradeCenter.upgradeElements", 3 }, { "ParticleLibrary.samples", 5 }, { "FX3DLibrary.samples", 1 },
            { "GameStore.titleTexts", 2 }, { "Visualizer.LevelSprites", 10 }, { "Visualizer.ItemSprites", 18 },
            { "Visualizer.OrePortraits", 15 }, { "Visualizer.OreTextures", 15 }, { "Visualizer.LandTextures", 15 },
            { "LevelController.easterInteractSamples", 5 }, { "ProgressionTracker.lines", 2 },
        };

        /// <summary>
        /// These values are assigned as they stand and take priority over list and reference
        /// building. A key by declaring class, such as ParticleLibrary.poolSize, also applies to
        /// FX3DLibrary.
        /// </summary>
        private static Dictionary<string, object> values = new Dictionary<string, object>
        {
            { "Drill.updatePoints", new int[] { 0, 6, 12, 20, 30 } },
            { "GameHandler.camBgColors", new Color[] { new Color(0.5f, 0.8f, 1f), new Color(0.6f, 0.8f, 0.9f), new Color(0.9f, 0.8f, 0.6f),
                new Color(0.8f, 0.6f, 0.5f), new Color(0.6f, 0.9f, 0.6f), new Color(0.9f, 0.6f, 0.8f), new Color(0.5f, 0.5f, 0.8f),
                new Color(0.3f, 0.3f, 0.5f), new Color(0.2f, 0.2f, 0.3f) } },
            { "TestCenter.yesColor", new Color(0f, 1f, 0f) }, { "TestCenter.noColor", new Color(1f, 0f, 0f) },
            { "GameStore.startPos", new Vector2(-250f, -100f) }, { "GameStore.posRate", new Vector2(250f, -250f) },
            { "GameStore.sizeRate", new Vector2(0f, 250f) }, { "GameStore.showClip", "Show" }, { "GameStore.hideClip", "Hide" },
            { "ProgressionTracker.offsets", new Vector3[] { new Vector3(-0.2f, 0f, 0f), new Vector3(0.2f, 0f, 0f) } },
            { "ParticleLibrary.poolSize", 12 },
        };

        /// <summary>
        /// Item type for a list, looked up only by the object's own type. FX3DLibrary.samples is
        /// declared as List&lt;WorkerParticle&gt; in ParticleLibrary, yet it gets PhysicSpread3DFX
        /// items.
        /// </summary>
        private static Dictionary<string, Type> elementTypes = new Dictionary<string, Type>
        {
            { "FX3DLibrary.samples", typeof(PhysicSpread3DFX) },
        };

        /// <summary>
        /// Fields the code sets itself, so the scene leaves them empty.
        /// </summary>
        private static HashSet<string> codeSet = new HashSet<string>
        {
            "Interact3DObject.RelativeBlock", "Interact3DObject.Another", "Block.Neighbours", "TestCenter.stages",
            "TestCenter.vehicles", "ProgressionTracker.target",
        };

        /// <summary>
        /// Components keyed by their exact type, which reference hands out instead of making new
        /// children. A field of any other type, even a base class, gets its own object.
        /// </summary>
        private static Dictionary<Type, Component> shared;

        /// <summary>
        /// Builds the scene, with the given persistent data folder.
        /// </summary>
        public static GameHandler Build(string dataPath)
        {
            // Set first, since GDD.DataPath reads it.
            Application.persistentDataPath = dataPath;
            // A fresh table on each Build, so a later Build doesn't hand out objects from an
            // earlier scene.
            shared = new Dictionary<Type, Component>();
            // These are made before GameHandler so that every field of these types in its tree
            // reaches the same objects. While one of them is being made, the ones later in the
            // array aren't shared yet, so a field of their type would get a new child.
            foreach (Type type in new Type[] { typeof(Camera), typeof(Canvas), typeof(Drill), typeof(PlayerAccount), typeof(CameraShake) })
            {
                shared[type] = make(type, type.Name, null);
            }
            Drill drill = (Drill)shared[typeof(Drill)];
            drill.tag = "Drill";
            drill.gameObject.AddComponent<Collider>().size = new Vector3(0.4f, 0.4f, 0.4f);
            // y 2.55 is the middle lane's depth-0 point in GAME.ENTER_POINTS.
            drill.transform.position = new Vector3(0f, 2.55f, 0f);
            shared[typeof(Camera)].transform.position = new Vector3(0f, -4f, -10f);

            // Making the handler builds most of the scene through its fields, depth first.
            GameHandler handler = (GameHandler)make(typeof(GameHandler), "GameHandler", null);
            make(typeof(PlayerInteraction), "PlayerInteraction", null);

            // These fields are in codeSet, so make left them empty. They are filled here as new
            // lists holding the same Transforms as the handler's levels array and the drill's
            // vehicles array.
            TestCenter testCenter = find<TestCenter>();
            set(testCenter, "stages", new List<Transform>((Transform[])get(handler, "levels")));
            set(testCenter, "vehicles", new List<Transform>((Transform[])get(drill, "vehicles")));
            set(find<ProgressionTracker>(), "target", drill.transform);

            LevelController level = (LevelController)get(handler, "level");
            Block blockSample = (Block)get(level, "blockSample");
            // These components are added before the blocks are cloned, so every clone carries the
            // renderer, the blend and the collider set up below.
            blockSample.gameObject.AddComponent<MeshRenderer>();
            blockSample.gameObject.AddComponent<TextureBlend>();
            sample(blockSample, "Block", new Vector3(1.9f, 1.9f, 1.9f));
            foreach (Interact3DObject find in (List<Interact3DObject>)get(level, "easterInteractSamples"))
            {
                // Deep enough to meet the drill's box, as the finds sit 0.5 in front of their blocks.
                sample(find, "Easter", new Vector3(1.2f, 1.2f, 1f)).layer = 11;
            }
            sample((Transform)get(level, "bonusTrigger"), "BonusTrigger", new Vector3(6f, 0.2f, 1f));
            // The store's item is a prefab: an active template kept out of the scene.
            UnityEngine.Object.Destroy(((Component)get(find<GameStore>(), "sampleItem")).gameObject);
            // Rows * 5 = 245 blocks, five per row. Positions 0 to 2 of each five go to Land and 3
            // and 4 go to PassiveLand: i 7 gives Land_7, i 8 gives PassiveLand_8, for 147 and 98
            // in all.
            for (int i = 0; i < Rows * 5; i++)
            {
                Block block = UnityEngine.Object.Instantiate(blockSample);
                block.name = (i % 5 < 3 ? "Land_" : "PassiveLand_") + i;
                block.transform.parent = level.Earth.transform;
                (i % 5 < 3 ? level.Earth.Land : level.Earth.PassiveLand).Add(block);
            }
            return handler;
        }

        /// <summary>
        /// Makes an object with the component and fills the component's fields.
        /// </summary>
        private static Component make(Type type, string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            // An object has exactly one Transform, so a Transform field reuses it instead of
            // adding a component.
            Component component = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
            // Walks from the concrete type up to, but not into, MonoBehaviour or Component, so
            // inherited fields are filled too. DeclaredOnly yields each field once, from the class
            // that declares it.
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // For an FX3DLibrary, the inherited samples field gives key
                    // FX3DLibrary.samples and declared ParticleLibrary.samples.
                    string key = type.Name + "." + f.Name;
                    string declared = t.Name + "." + f.Name;
                    // Only fields Unity would serialize are filled. codeSet is matched against the
                    // declaring class only.
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || codeSet.Contains(declared))
                    {
                        continue;
                    }
                    object value;
                    if (values.TryGetValue(key, out value) || values.TryGetValue(declared, out value))
                    {
                        f.SetValue(component, value);
                    }
                    else if (typeof(IList).IsAssignableFrom(f.FieldType))
                    {
                        // Arrays give their element type; any other list gives its first generic
                        // argument.
                        Type elementType = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
                        Type actual;
                        int count;
                        // The object's own type is tried first. A missing or zero count falls back
                        // to the declaring class, so ParticleLibrary.samples gives 5.
                        lengths.TryGetValue(key, out count);
                        if (count == 0) { lengths.TryGetValue(declared, out count); }
                        // Arrays are sized up front and filled by index; lists start empty and
                        // grow by Add.
                        IList list = f.FieldType.IsArray ? Array.CreateInstance(elementType, count) : (IList)Activator.CreateInstance(f.FieldType);
                        for (int i = 0; i < count; i++)
                        {
                            // Each item is named after the field and its index, such as samples_0,
                            // and placed under this object.
                            object element = reference(elementTypes.TryGetValue(key, out actual) ? actual : elementType, f.Name + "_" + i, go.transform);
                            keepInactive(f, element);
                            if (list is Array) { list[i] = element; }
                            else { list.Add(element); }
                        }
                        f.SetValue(component, list);
                    }
                    else
                    {
                        // reference returns null for types it can't make, such as float or Color.
                        // The field then keeps its initializer, so Shaker.amount stays 0.05.
                        object reached = reference(f.FieldType, f.Name, go.transform);
                        if (reached != null)
                        {
                            keepInactive(f, reached);
                            f.SetValue(component, reached);
                        }
                    }
                }
            }
            return component;
        }

        /// <summary>
        /// The object a field reaches: a shared one, a new child, or blank placeholder art.
        /// </summary>
        private static object reference(Type type, string name, Transform parent)
        {
            // Shared objects are checked first, so these types are never duplicated.
            if (shared.ContainsKey(type))
            {
                return shared[type];
            }
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(name);
                go.transform.parent = parent;
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                // Recurses: the new component's own fields are filled before this field is set.
                return make(type, name, parent);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                return new Texture2D(1, 1) { name = name };
            }
            if (type == typeof(Sprite))
            {
                return new Sprite { name = name };
            }
            return null;
        }

        /// <summary>
        /// Samples and templates that the code clones stay inactive; it activates the clones. So do
        /// popups, which the code opens with Show.
        /// </summary>
        private static void keepInactive(FieldInfo field, object reached)
        {
            // A popup is always kept inactive. Any other component is kept inactive when its field
            // name contains "sample" in any case (except sampleItem, which Build destroys instead)
            // or when the name is scoreFxInstance. List items go by the list's name, so every
            // element of samples is inactive.
            if (reached is PopupWindow || reached is Component && (field.Name.ToLower().Contains("sample") && field.Name != "sampleItem" || field.Name == "scoreFxInstance"))
            {
                ((Component)reached).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// A sample or trigger that the code places: inactive, tagged, with a box collider of the given size.
        /// </summary>
        private static GameObject sample(Component component, string tag, Vector3 colliderSize)
        {
            // Returns the object so the caller can set more, such as the layer.
            GameObject go = component.gameObject;
            go.SetActive(false);
            go.tag = tag;
            go.AddComponent<Collider>().size = colliderSize;
            return go;
        }

        private static T find<T>()
        {
            // Returns the first match in GameObject.All order, or default(T) when no object has
            // one.
            foreach (GameObject go in GameObject.All)
            {
                T component = go.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }

        private static object get(object target, string field)
        {
            // Looks the name up on the runtime type, public or not. A private field of a base
            // class isn't found, and an unknown name leaves GetField null, so the call throws.
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        private static void set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
