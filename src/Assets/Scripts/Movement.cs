using UnityEngine;

public class Movement : MonoBehaviour
{
    public float playerSpeed;
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();

    }
    void MovePlayer()
    {
        // GetAxisRaw returns -1, 0 or 1 with no smoothing.
        float hor = Input.GetAxisRaw("Horizontal");
        // Vertical velocity is kept so gravity still acts.
        rb.velocity = new Vector2(hor * playerSpeed, rb.velocity.y);
    }
}
