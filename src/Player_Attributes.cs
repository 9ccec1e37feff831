/*
 * Tracks the player's health, which drops by 50 on each graverobber contact. On the first frame
 * health is at or below zero, it stops movement, plays the death animation and triggers game over.
 * The health shown on screen is kept separately in UI_Manager and is changed by the same amount on
 * each hit.
 */
using UnityEngine;

public class Player_Attributes : MonoBehaviour
{
    [SerializeField]
    private int _playerHealth = 100;
    private GameManager _gameManager;
    private Rigidbody2D rigidbody;
    private Player_Movement playerMovement;
    private Player_Renderer playerRenderer;
    private bool isDead = false;
    private UI_Manager _UI_Manager;

    void Start()
    {
        playerMovement = GetComponent<Player_Movement>();
        playerRenderer = GetComponent<Player_Renderer>();
        _gameManager = GameObject.Find("Game_Manager").GetComponent<GameManager>();
        _UI_Manager = GameObject.Find("UI_Manager").GetComponent<UI_Manager>();
        rigidbody = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // isDead keeps PlayerDeath from running again on every later frame.
        if (_playerHealth <= 0 && isDead == false)
        {
            PlayerDeath();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Enemy_Graverobber(Clone)")
        {
            PlayerLoseHealth(50);
            _UI_Manager.PlayerHealthUpdate(-50);
        }
    }


    public void PlayerLoseHealth(int healthLost)
    {
        // Loss is only applied while health is above zero, so 100 drops to 50, then 0, and then
        // stays there. The UI clamps its own copy at zero.
        if(_playerHealth > 0)
        {
            _playerHealth -= healthLost;
        }
    }

    public void PlayerDeath()
    {
        isDead = true;
        playerMovement.PlayerStop();
        playerRenderer.PlayerDeath();
        _gameManager.GameOver();
    }
}
