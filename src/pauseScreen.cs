/*
 * Pause panel buttons: pause and close toggle PlayerMove.isPause with the panel, while home and
 * retry reset the static coin and distance counts before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseScreen : MonoBehaviour
{
    public GameObject livePause;
    public PlayerMove holdScreen;
    public displayCoin star;
    public displayDis distance;

    public void pause()
    {
        holdScreen.isPause = true;
        livePause.SetActive(true);

    }

    public void home()
    {
        star.resetStar();
        distance.resetDistance();
        SceneManager.LoadScene(0);
    }

    public void retry()
    {
        star.resetStar();
        distance.resetDistance();

        // Reloads by name, restarting the current level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void close()
    {
        livePause.SetActive(false);
        holdScreen.isPause = false;
    }
}
