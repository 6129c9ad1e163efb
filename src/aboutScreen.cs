/*
 * Shows or hides the about panel; showing it also disables the howtoplayScreen component.
 */
using UnityEngine;
using UnityEngine.UI;

public class aboutScreen : MonoBehaviour
{
    public GameObject liveAbout;
    public howtoplayScreen livehowto;

    public void about()
    {
        liveAbout.SetActive(true);
        livehowto.enabled = false;
    }

    public void close() { 
        liveAbout.SetActive(false);
    }
}
