/*
 * Walks a graverobber diagonally down-left each frame until it touches a border, and then walks it
 * back up-right. Thrown bones and bats damage it through trigger hits, and Update destroys it once
 * _health is at or below zero. Reaching the grass border stops it and ends the game through
 * GameManager.
 */
using UnityEngine;


public class Enemy_Graverobber : MonoBehaviour
{
    private GameManager _gameManager;
    private Rigidbody2D rigidbody;
    private UI_Manager _UI_Manager;
    private bool isReturning = false;
    [SerializeField]
    private float _speed = 0.3f;
    [SerializeField]
    private float _health = 20f;
    public float _speedModifier = 1f;
    private bool canMove = true;
    
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        _gameManager = GameObject.Find("Game_Manager").GetComponent<GameManager>();
        _UI_Manager = GameObject.Find("UI_Manager").GetComponent<UI_Manager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove && isReturning == false)
        {
            // The direction (-1, -0.5) times speed 0.3 and modifier 1 moves the robber (-0.3,
            // -0.15) units per second, following the map's 2:1 diagonal.
            transform.Translate(new Vector3(-1,-0.5f, 0) * _speed * _speedModifier * Time.deltaTime);   
        }

        if (canMove && isReturning == true)
        {
            transform.Translate(new Vector3(1, 0.5f, 0) * _speed * _speedModifier * Time.deltaTime);
        }

        if(_health <= 0)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Hits are matched by the name Unity gives instantiated clones, so only objects with these
        // exact names count.
        if(other.name == "Bone_Thrown(Clone)")
        {
            Destroy(other.gameObject);
            // Score is awarded only for the bone hit that brings health to zero or below. With 20
            // health, the second bone takes it from 10 to 0 and scores 10. Bat damage never
            // scores.
            if(_health - 10 <= 0)
            {
                _UI_Manager.AddScore(10);
            }
            _health -= 10;
        } 
        else if(other.name == "Defense_Bat(Clone)")
        {
            Destroy(other.gameObject);
            _health -= 5;
        }
        else if(other.name == "Defense_Batcave(Clone)")
        {
            Destroy(other.gameObject);
        }
        else if(other.tag == "Player")
        {
            // On touching the player, the robber removes itself, while the player's health loss is
            // handled in Player_Attributes.
            Destroy(this.gameObject);
        }
        else if(other.tag == "Border")
        {
            isReturning = true;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        Debug.Log("Collision " + other.collider.name);
        if(other.collider.name == "Tilemap - Graveyard Border")
        {
            isReturning = true;
        }
        else if(other.collider.name == "Tilemap - Grass Border")
        {
            // The robber is stopped before the game ends so it stays at the border.
            rigidbody.velocity = Vector3.zero;
            canMove = false;
            _gameManager.GameOver();
        }
    }
}
