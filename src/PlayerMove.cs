/*
 * Moves the player forward and sideways through its Rigidbody while alive and unpaused, raising
 * speed slowly up to maxSpeed. Input is read in Update and applied in FixedUpdate. Falling below y
 * -5 calls Die, and touching an object named Goal shows the win screen; both clear alive, which
 * halts movement.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public Rigidbody rb;
    public GameObject countControl;
    public endScreen end;
    public winScreen win;

    public float speed = 5f;
    public float maxSpeed = 15f;
    public float horizontalMultiplier = 2f;
    private float horizontalInput;

    public bool isPause;
    public bool alive = true;

    public void Start()
    {

    }

    private void FixedUpdate()
    {
        if (!alive)
        {
            return;
        }

        if (isPause == false)
        {
            // slowly increasing speed
            if (speed < maxSpeed)
            {
                // Time.deltaTime inside FixedUpdate returns the fixed step, so at a 0.02 s step
                // speed rises 0.0002 per step, about 0.01 per second.
                speed += 0.01f * Time.deltaTime;
            }

            Vector3 forwardMove = transform.forward * speed * Time.fixedDeltaTime;
            Vector3 horizontalMove = transform.right * horizontalInput * speed * Time.fixedDeltaTime * horizontalMultiplier;

            rb.MovePosition(rb.position + forwardMove + horizontalMove);

        }

    }

    void Update()
    {
        horizontalInput = Input.GetAxis("Horizontal");

        // if player falls of then they die
        if (transform.position.y < -5f)
        {  
            Die();
        }
        
    }

    public void Die()
    {
        end.EndScreen();
        alive = false;

        // Disabling displayDis also stops its Update from starting new distance ticks.
        countControl.GetComponent<displayDis>().enabled = false;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Goal")
        {
            // Clearing alive stops movement and, through displayDis, the distance count.
            alive = false;
            win.WinScreen();
        }
    }
}
