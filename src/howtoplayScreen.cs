/*
 * Shows or hides the how-to-play panel; showing it also disables the aboutScreen component.
 */
using UnityEngine;
using UnityEngine.UI;

public class howtoplayScreen : MonoBehaviour
{
    public GameObject livehowto;
    public aboutScreen liveAbout;

    public void howto()
    {
        livehowto.SetActive(true);
        liveAbout.enabled = false;
    }

    public void close() {
        livehowto.SetActive(false);
    }
}
