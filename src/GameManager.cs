/*
 * Holds the game status, which becomes 1 after game over. While the status is 1, pressing R
 * reloads scene index 1. GameOver halts player movement and tells the UI to show its game-over
 * texts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private UI_Manager _UI_Manager;
    [SerializeField]
    private static int _gameCount;
    [SerializeField]
    private int gameStatus;
    public int GameStatus
    {
        get
        {
            return gameStatus;
        }
        set
        {
            gameStatus = value;
        }
    }
    [SerializeField]
    private Player_Movement playerMovement;
    void Start()
    {
        _UI_Manager = GameObject.Find("UI_Manager").GetComponent<UI_Manager>();
        // Collisions between objects that are both on layer 9 are ignored, so such objects pass
        // through one another.
        Physics2D.IgnoreLayerCollision(9, 9); 
    }

    void Update()
    {
        if (gameStatus == 1)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(1);
                gameStatus = 0;
            }
        }
    }

    public void GameOver()
    {
        Debug.Log("Game Over");
        gameStatus = 1;
        playerMovement.PlayerStop();
        _UI_Manager.GameOver();
    }
}
