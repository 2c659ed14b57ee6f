using UnityEngine;

/// <summary>
/// Holds the transform reference, not a copy, so the assignment each frame reads and writes the
/// same scale.
/// </summary>
public class KeepScale : MonoBehaviour
{
    private Transform originalScaleToKeep;
    // Start is called before the first frame update
    void Start()
    {
        originalScaleToKeep = transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = originalScaleToKeep.localScale;
    }
}
