/*
 * Moves the player's rigidbody from the horizontal and vertical input axes in FixedUpdate and
 * passes the movement to the child renderer for animation. After PlayerStop, it only passes a zero
 * vector, which selects the standing animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_Movement : MonoBehaviour {

    public float movementSpeed = 1f;
    private Player_Renderer isoRenderer;
    private Rigidbody2D rbody;
    bool canMove;
    

    void Awake ()
    {
        rbody = this.GetComponent<Rigidbody2D>();
        isoRenderer = GetComponentInChildren<Player_Renderer> ();
        canMove = true;
    }
        void Start()
   {
        // Places the player at a fixed spawn point whenever the scene starts.
        transform.position = new Vector3(-2.50f, -1.0f, 0);
   }

    void FixedUpdate ()
    {
        if (canMove)
        {
            Vector2 currentPos = rbody.position;

            float inputX = Input.GetAxis("Horizontal");
            float inputY = Input.GetAxis("Vertical");

            // Clamping keeps diagonal input at length 1, so input (1, 1) becomes about (0.71,
            // 0.71) and diagonal movement is no faster than straight movement.
            Vector2 movement = Vector2.ClampMagnitude(new Vector2(inputX, inputY), 1.0f) * movementSpeed;
            Vector2 newPos = currentPos + movement * Time.fixedDeltaTime;
            
            isoRenderer.SetDirection(movement);
            rbody.MovePosition(newPos);
        }
        else
        {
            // Clamping a zero vector still gives zero, so the renderer shows the standing state of
            // the last direction.
            Vector2 movement = Vector2.ClampMagnitude(new Vector2(0, 0), 1.0f) * movementSpeed;
            isoRenderer.SetDirection(movement);
        }
    }

    public void PlayerStop()
    {
        canMove = false;
    }
}
