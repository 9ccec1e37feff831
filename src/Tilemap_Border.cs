using UnityEngine;


public class Tilemap_Border : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The border stays in the scene for collisions but is hidden from view.
        this.GetComponent<Renderer>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
