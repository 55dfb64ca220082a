/*
 * In the Game state, turns a left click into a raycast of up to 50 units on layer 11. Hitting an
 * object tagged Easter collects its linked ore into the drill's CollectedOres and records the
 * first collection in saved player data.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using QuadaNia;

public class PlayerInteraction : MonoBehaviour
{
    [SerializeField]
    private Drill driller;

    private void Update()
    {
        if (GameBase.CurrentState == GameState.Game)
        {
            mouseUpdate();
        }
    }

    void mouseUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = GAME.CAMERA_CONTROL.Camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Bit mask that selects layer 11 only.
            int layer = 1 << 11;
            if (Physics.Raycast(ray, out hit, 50.0f, layer))
            {
                if (hit.transform.tag == "Easter")
                {
                    Interact3DObject obj = hit.transform.GetComponent<Interact3DObject>();
                    obj.RelativeOre.IsTaken = true;
                    obj.RelativeBlock.VisualReset();
                    obj.RelativeBlock.HasOre = false;
                    driller.CollectedOres.Add(obj.RelativeOre);
                    // As in drilling, GAIN gets price times EARN_MULT and the stored price is
                    // multiplied; for example, 5 with EARN_MULT 2 adds 10 and leaves the price at
                    // 10.
                    GAME.GAIN += obj.RelativeOre.Price * GAME.EARN_MULT;
                    obj.RelativeOre.Price *= GAME.EARN_MULT;
                    GAME.GLOB_PARTICLES[3].SetAParticleTo(obj.transform.position - Vector3.forward * 1.5f);

                    obj.DisableAndOther();

                    // Saved only the first time, so later taps do not rewrite player data.
                    if (!GDD.PlayerData.IsCollectDone)
                    {
                        GDD.PlayerData.IsCollectDone = true;
                        GDD.SaveData(GDD.DataType.Player);
                    }
                }
            }
        }
    }

    void touchUpdate()
    {
    }
}
