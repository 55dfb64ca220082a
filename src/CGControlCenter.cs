using UnityEngine;

/// <summary>
/// Starts the test panel.
/// </summary>
public class CGControlCenter : MonoBehaviour
{
    [SerializeField]
    private TestCenter testCenter;

    public void Initialize()
    {
        testCenter.Initialize();
    }
}
