using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public GameObject Camera;
    public Vector3 NewPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// When the player enters this trigger, the camera snaps to NewPos, including its z.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {

            Camera.transform.position = NewPos;
        }
    }
}
