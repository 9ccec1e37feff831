/*
 * Spawns a bat from this object's position on a fixed timer, beginning one second after the object
 * starts. Each clone gets an up-and-right velocity, and the loop keeps running until the object is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Defense_Batcave : MonoBehaviour
{
    public GameObject bat;
    private GameObject batClone;
    [SerializeField]
    private float _batSpeed = 0.75f;
    [SerializeField]
    private float _spawnRate = 4;
    // Start is called before the first frame update
    void Start()
    {    
        StartCoroutine(SpawnRoutine());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator SpawnRoutine()
    {
        yield return new WaitForSeconds(1.0f);
        while(true)
        {
            batClone = Instantiate(bat,transform.position + new Vector3(0.35f, 0.5f, 0), Quaternion.identity);
            // The vertical speed is half the horizontal, so the default 0.75 gives (0.75, 0.375),
            // the same 2:1 slope used for thrown bones. The bat prefab must carry a Rigidbody2D.
            batClone.GetComponent<Rigidbody2D>().velocity = new Vector3(_batSpeed, _batSpeed / 2, 0);
            yield return new WaitForSeconds(_spawnRate);
        }
    }
}
