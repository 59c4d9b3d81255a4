/*
 * Moves a 2D player by setting horizontal velocity each frame from the raw Horizontal axis while
 * keeping vertical velocity. Pressing Space sets upward velocity to JumpPower while jumps remain,
 * and touching an object named Spawn restores the jump count.
 */
using UnityEngine;

public class NewMovement : MonoBehaviour
{

    public float playerSpeed;
    public Rigidbody2D rb;
    public int Jumps;
    /// <summary>
    /// Copy of the Jumps value at Start, so a refill can restore the full count.
    /// </summary>
    private int StartJumps;
    public int JumpPower;

    // Start is called before the first frame update
    void Start()
    {
        StartJumps = Jumps;
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();

        if (Input.GetKeyDown(KeyCode.Space))
        {
            JumpInAir();
        }
    }
    void MovePlayer()
    {
        float hor = Input.GetAxisRaw("Horizontal");
        rb.velocity = new Vector2(hor * playerSpeed, rb.velocity.y);
    }
    void JumpInAir()
    {
        if (Jumps > 0)
        {
            rb.velocity = new Vector2(rb.velocity.x, JumpPower);
        }
        Jumps--;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Spawn")
        {
            Jumps = StartJumps;
        }
    }
}
