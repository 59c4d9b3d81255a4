using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{
    public string SceneName;
    public AudioSource WinSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Because it returns IEnumerator, Unity runs this trigger as a coroutine.
    /// </summary>
    IEnumerator OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            WinSound.Play();
            // Lets the win sound play for 0.6 seconds before the next scene loads.
            yield return new WaitForSeconds(0.6f);
            SceneManager.LoadScene(SceneName);
        }
    }
}
