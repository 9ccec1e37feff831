/*
 * Fires a bone from the player when Space is pressed, at most once per attackRate seconds. The
 * bone is launched up-right, with a vertical speed half its horizontal speed.
 */
using UnityEngine;

public class Player_Attack : MonoBehaviour
{
    [SerializeField]
    private float attackRate = 1.50f;
    public GameObject bone;
    public GameObject Player;
    private GameObject boneClone;
    public float boneSpeed = 1;
    private float nextAttack = 0;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && Time.time > nextAttack)
        {
            // For example, a press at time 2.0 with a rate of 1.5 sets nextAttack to 3.5. Because
            // the check is strictly greater, presses up to and including 3.5 are ignored.
            nextAttack = Time.time + attackRate;
            Fire();
        }
    }

    private void Fire()
    {
        boneClone = Instantiate(bone, Player.transform.position + new Vector3(0.25f, 0.25f, 0), Quaternion.identity);
        boneClone.GetComponent<Rigidbody2D>().velocity = new Vector3(boneSpeed, boneSpeed / 2, 0);
    }
}
