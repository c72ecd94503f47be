using UnityEngine;

public class Checking : MonoBehaviour
{
    public Material currentMaterial;

    public GameObject Objects;
    // Start is called before the first frame update
    void Start()
    {
        // Hides Objects when the material's texture is named "3"; mainTexture must be set or this
        // throws.
        if(currentMaterial.mainTexture.name == "3")
        {
            Objects.SetActive(false);

        }
    }
}
