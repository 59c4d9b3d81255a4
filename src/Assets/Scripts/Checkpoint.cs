using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public GameObject spawn;
    public GameObject checkpoint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Unassigned references are skipped, and moving the spawn object changes where later
        // respawns place the player.
        if (collision.tag == "Player" && spawn != null && checkpoint != null)
            spawn.transform.position = checkpoint.transform.position;
    }
}
