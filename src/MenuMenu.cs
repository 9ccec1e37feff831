using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void LoadGame()
    {
        // Build index 1 is the scene GameManager also reloads on restart.
        SceneManager.LoadScene(1);
    }
}
