/*
 * Menu button handlers: play loads build index 1, and the others enable the howtoplayScreen or
 * aboutScreen component on their assigned objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
{
    public GameObject about;
    public GameObject howto;

    void Start()
    {

    }


    void Update()
    {

    }

    public void play()
    {
        SceneManager.LoadScene(1);
    }

    public void howtoplay()
    {
        howto.GetComponent<howtoplayScreen>().enabled = true;
    }

    public void aboutgame() {
        about.GetComponent<aboutScreen>().enabled = true;
    }

}
