/*
 * Shows the static coin count, written by coin, in the live and end texts every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class displayCoin : MonoBehaviour
{
    public static int count;

    public GameObject countDisplay;
    public GameObject countEndDisplay;

    void Start()
    {

    }

    /// <summary>
    /// Static, so it survives scene loads until reset.
    /// </summary>
    public void resetStar()
    {
        count = 0;
    }

    void Update()
    {

        countDisplay.GetComponent<Text>().text = count.ToString();
        countEndDisplay.GetComponent<Text>().text = count.ToString();

    }

}
