/*
 * Ends the run through PlayerMove.Die when an object named exactly Player collides with this
 * obstacle.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    PlayerMove move;

    void Start()
    {
        move = FindObjectOfType<PlayerMove>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Player")
        {
            move.Die();
        }
    }

    void Update()
    {
        
    }
}
