/*
 * Shows the level-complete panel, hiding the live displays and copying their Text values into the
 * panel's texts; next2 to next5 load those build indexes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class winScreen : MonoBehaviour
{
    public GameObject levelWinScreen;
    public GameObject liveStars;
    public GameObject liveDistance;
    public GameObject starText;
    public GameObject disText;

    public void next2()
    {
        SceneManager.LoadScene(2);
    }
        public void next3()
    {
        SceneManager.LoadScene(3);
    }

        public void next4()
    {
        SceneManager.LoadScene(4);
    }

        public void next5()
    {
        SceneManager.LoadScene(5);
    }

    public void WinScreen()
    {
        liveStars.SetActive(false);
        liveDistance.SetActive(false);
        levelWinScreen.SetActive(true);

        // Deactivating the live objects does not clear their Text, so the last values still copy
        // across.
        starText.GetComponent<Text>().text = liveStars.GetComponent<Text>().text;
        disText.GetComponent<Text>().text = liveDistance.GetComponent<Text>().text;
    }
}
