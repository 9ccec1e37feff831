using UnityEngine;

public class Bone_Thrown : MonoBehaviour
{
    private GameManager _gameManager;
    // Start is called before the first frame update
    void Start()
    {
        _gameManager = GameObject.Find("Game_Manager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Bones that travel past x = 5.5 have left the playfield, so they are removed.
        if(transform.position.x > 5.5f)
        {
            Destroy(this.gameObject);
        }
        // Negative z rotation spins the bone clockwise as it flies.
        transform.Rotate(Vector3.forward * -2);
    }
}
