/*
 * Spins each frame; any trigger contact adds one to displayCoin.count and deactivates the coin.
 */
using UnityEngine;

public class coin : MonoBehaviour
{
    public int rotateSpeed = 1;

    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(0, rotateSpeed, 0);
    }

    private void OnTriggerEnter(Collider other)
    {

        displayCoin.count += 1;

        gameObject.SetActive(false);

    }

}
