// Stand-in for UnityEngine.HideInInspector: a public field the code sets, not the scene.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
