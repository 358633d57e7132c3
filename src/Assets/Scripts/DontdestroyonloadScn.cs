using UnityEngine;

/// <summary>
/// Keeps this object alive when another scene is loaded.
/// </summary>
public class DontdestroyonloadScn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
