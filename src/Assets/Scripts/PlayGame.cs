using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayGame : MonoBehaviour
{
    public Button button;
    Button.ButtonClickedEvent onClick;
    // Start is called before the first frame update
    void Start()
    {
        button.GetComponent<Button>().onClick.AddListener(Play);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Play()
    {
        // Starts the run at Level01, which must be in the build settings.
        SceneManager.LoadScene("Level01");
    }
}
