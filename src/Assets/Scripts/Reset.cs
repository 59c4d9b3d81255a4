/*
 * Sends the player back to the Spawn object's position, upright, with the camera at (0,0,-10).
 * This happens with a death sound when a matching collider enters this trigger, or with a reset
 * sound when X is pressed.
 */
using UnityEngine;

public class Reset : MonoBehaviour
{
    public GameObject player;
    public GameObject Spawn;
    public GameObject Camera;
    public AudioSource deathsound;
    public AudioSource resetsound;
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Matches by tag, so any collider sharing the player's tag is moved, not only the player
        // object.
        if (player.tag == collision.tag)
        {
            collision.transform.position = Spawn.transform.position;
            collision.transform.rotation = Quaternion.identity;
            Camera.transform.position = new Vector3(0, 0, -10);
            deathsound.Play();
        }
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            player.transform.position = Spawn.transform.position;
            player.transform.rotation = Quaternion.identity;
            Camera.transform.position = new Vector3(0, 0, -10);
            resetsound.Play();
        }
    }
}
