/*
 * Hides the live star and distance displays and shows the game over panel.
 */
using UnityEngine;

public class endScreen : MonoBehaviour
{
    public GameObject liveStars;
    public GameObject liveDistance;
    public GameObject gameOverScreen;

    public void EndScreen()
    {
        liveStars.SetActive(false);
        liveDistance.SetActive(false);
        gameOverScreen.SetActive(true);
    }

}
