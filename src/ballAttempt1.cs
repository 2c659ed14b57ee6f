using UnityEngine;

/// <summary>
/// Empty component with no behaviour; attaching it changes nothing at runtime.
/// </summary>
public class ballAttempt1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
