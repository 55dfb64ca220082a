using QuadaNia.Actions;

/// <summary>
/// Shakes the camera while the drill breaks a block, unless shaking is turned off.
/// </summary>
public class CameraShake : Shaker
{
    public bool IsDisabled;

    public void PlayShake()
    {
        if (!IsDisabled)
        {
            Shake();
        }
    }
}
