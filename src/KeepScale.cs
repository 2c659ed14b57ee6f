using UnityEngine;

/// <summary>
/// Keeps a copy of the local scale from Start and writes it back each frame.
/// </summary>
public class KeepScale : MonoBehaviour
{
    private Vector3 originalScaleToKeep;
    // Start is called before the first frame update
    void Start()
    {
        originalScaleToKeep = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = originalScaleToKeep;
    }
}
