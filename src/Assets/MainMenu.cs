using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
        // Clicking the assigned button loads the scene named MainMenu, which must be in the build
        // settings.
        button.GetComponent<Button>().onClick.AddListener(GoMain);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void GoMain()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
