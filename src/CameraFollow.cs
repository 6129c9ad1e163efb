/*
 * Keeps the camera at its starting offset from the player each frame, pinned to x zero.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform player;
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - player.position;
    }

    void Update()
    {
        Vector3 newPosition = player.position + offset;
        newPosition.x = 0f;
        transform.position = newPosition;
    }
}
