/*
 * Chooses one of eight directional animation states from a movement vector. When the player is
 * still, it replays the standing state of the last direction moved. PlayerDeath plays the death
 * state and makes later direction updates do nothing.
 */
using UnityEngine;

public class Player_Renderer : MonoBehaviour {

    /// <summary>
    /// Both arrays are ordered counter-clockwise from north, so an index from DirectionToIndex
    /// picks the same direction in either array.
    /// </summary>
    public static readonly string[] staticDirections = { "Static N", "Static NW", "Static W", "Static SW", "Static S", "Static SE", "Static E", "Static NE" }; //Static, N = 0 - NE = 7   
    public static readonly string[] runDirections = { "Run N", "Run NW", "Run W", "Run SW", "Run S", "Run SE", "Run E", "Run NE" };

    Animator animator;
    int lastDirection;
    bool canMove;

    void Awake () {
        animator = GetComponent<Animator> ();
        canMove = true;
    }

    public void SetDirection(Vector2 direction) {
        string[] directionArray = null;
        if (canMove)
        {
            // Below this magnitude the player counts as still, and lastDirection keeps its
            // previous value.
            if (direction.magnitude < 0.01f) {
                directionArray = staticDirections;
            } else {
                directionArray = runDirections;
                lastDirection = DirectionToIndex (direction, 8);
            }
            animator.Play (directionArray [lastDirection]);
        }
    }


    /// <summary>
    /// Measures the signed angle from up, which is positive counter-clockwise, and shifts it by
    /// half a slice so each slice is centred on its direction. Negative angles are wrapped into 0
    /// to 360, then the result is divided by the slice width. With 8 slices, a rightward vector
    /// gives -90 + 22.5 = -67.5, which wraps to 292.5; dividing by 45 gives 6.5, which floors to 6,
    /// the east entry.
    /// </summary>
    public static int DirectionToIndex (Vector2 dir, int sliceCount) {
        Vector2 normDir = dir.normalized;
        
        float step = 360f / sliceCount;
        float halfstep = step / 2;
        
        float angle = Vector2.SignedAngle (Vector2.up, normDir);
        angle += halfstep;
        if (angle < 0) {
            angle += 360;
        }
        float stepCount = angle / step;
        return Mathf.FloorToInt (stepCount);
    }
    
    /// <summary>
    /// Converts state names to Animator hash ids in the same order.
    /// </summary>
    public static int[] AnimatorStringArrayToHashArray (string[] animationArray) {
        int[] hasharray = new int[animationArray.Length];
        
        for (int i = 0; i < animationArray.Length; i++)
        {
            hasharray[i] = Animator.StringToHash(animationArray[i]);
        }
        return hasharray;
    }

    public void PlayerDeath()
    {
        canMove = false;
        animator.Play("Player_Death");
    }
}
