using UnityEngine;

/// <summary>
/// The camera rig; its Camera is the game's view.
/// </summary>
public class LockCamera : MonoBehaviour
{
    public Camera Camera;
}
