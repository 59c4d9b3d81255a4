using UnityEngine;
using UnityEngine.UI;


public class Exit : MonoBehaviour
{
    public Button button;
    Button.ButtonClickedEvent onClick;
    // Start is called before the first frame update
    void Start()
    {
        button.GetComponent<Button>().onClick.AddListener(ExitGame);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void ExitGame()
    {
        // Application.Quit does nothing in the Unity editor; only a built player closes.
        Application.Quit();
    }
}
