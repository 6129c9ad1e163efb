/*
 * Counts distance while the player is alive and unpaused: Update starts one coroutine at a time,
 * each adding one tick and waiting 0.2 s, guarded by addingDis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class displayDis : MonoBehaviour
{
    public static int disCount;

    public GameObject disCountDisplay;
    public GameObject disCountEndDisplay;
    public PlayerMove disCountHold;

    public float distance;

    public bool addingDis;

    void Update()
    {
        if(disCountHold.isPause == false && disCountHold.alive == true && addingDis == false) 
        {
            addingDis = true;
            StartCoroutine(AddingDis());
        }    
    }

    public void resetDistance()
    {
        disCount = 0;
    }

    IEnumerator AddingDis() 
    {    
        disCount += 1;

        disCountDisplay.GetComponent<Text>().text = disCount.ToString();
        disCountEndDisplay.GetComponent<Text>().text = disCount.ToString();

        // Each tick is 0.1 m, so 25 ticks give 2.5 and show as Distance: 2.5m.
        distance = disCount * 0.1f;
        // Needs the end text's parent to have a Text on its third child.
        disCountEndDisplay.transform.parent.GetChild(2).GetComponent<Text>().text = "Distance: " + distance.ToString("F1") + "m";

        yield return new WaitForSeconds(0.2f);
        addingDis = false;
    }   

}
