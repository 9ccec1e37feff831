/*
 * Keeps the score and displayed health, and after other updates moves a highlight onto the grid
 * cell under the player. R toggles the highlight, and key 1 buys a bat cave on that cell for 50
 * points. GameOver reveals the game-over and restart texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour
{
    [SerializeField]
    private GameObject _player;
    [SerializeField]
    private GameObject _highlight;
    public GridLayout gridLayout;
    [SerializeField]
    private Text _scoreText;
    [SerializeField]
    private Text _playerHealthText;
    [SerializeField]
    private Text _gameOverText;
    [SerializeField]
    private Text _restartText;
    public GameObject bat_cave;
    public int score;
    public int playerHealth;
    private Vector3Int previous;
    // Start is called before the first frame update
    void Start()
    {
        // Adds 100 to whatever playerHealth already holds, which is 0 by default, so the display
        // starts at "HP: 100".
        PlayerHealthUpdate(100);
    }

    // Update is called once per frame
    void Update()
    {
        // Only one branch runs per R press, which flips the highlight renderer's enabled state.
        if (Input.GetKeyDown(KeyCode.R) && _highlight.GetComponent<Renderer>().enabled ==true)
        {
            _highlight.GetComponent<Renderer>().enabled = false;
        }
        else if(Input.GetKeyDown(KeyCode.R) && _highlight.GetComponent<Renderer>().enabled==false)
        {
            _highlight.GetComponent<Renderer>().enabled = true;

        }
        // A purchase needs at least 50 points and costs 50, so a score of 60 drops to 10 after one
        // cave.
        if (Input.GetKeyDown(KeyCode.Alpha1) && score >= 50)
        {
            SpawnBatCave();
            SubtractScore(50);
        }
    }

    private void LateUpdate()
    {
        // Converting to a cell and back snaps the highlight to the cell's origin rather than the
        // player's exact position.
        Vector3Int cellPosition = gridLayout.WorldToCell(_player.transform.position);
        _highlight.transform.position = gridLayout.CellToWorld(cellPosition);
    }

    private void SpawnBatCave()
    {
        Vector3Int cellPosition = gridLayout.WorldToCell(_player.transform.position);
        Instantiate(bat_cave, gridLayout.CellToWorld(cellPosition), Quaternion.identity); 
    }

    public void PlayerHealthUpdate(int _value)
    {
        playerHealth += _value;
        // Clamped at zero so repeated -50 updates never display negative health.
        if(playerHealth < 0)
        {
            playerHealth = 0;
        }
        _playerHealthText.text = "HP: " + playerHealth;
    }

    public void AddScore(int _addedScore)
    {
        score += _addedScore;
        _scoreText.text = "Score: " + score;
    }

    public void SubtractScore(int _subtractedScore)
    {
        score -= _subtractedScore;
        _scoreText.text = "Score: " + score;
    }

    public void GameOver()
    {
        _gameOverText.gameObject.SetActive(true);
        _restartText.gameObject.SetActive(true);
    }
}
