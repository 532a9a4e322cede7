/*
 * Places two sets of laser objects at the midpoints between pairs of points stored in Pass's
 * static fields. The first set is placed after 0.1 s and then has its BoxCollider2D components
 * enabled; the second set is placed after 0.2 s and its colliders are left as they are. Both
 * arrays need at least four entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LaserPosition : MonoBehaviour
{
    public GameObject[] laserObject;
    public GameObject[] laserObject2;
    void Start()
    {
        StartCoroutine(wait());
        StartCoroutine(wait2());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator wait()
    {

        yield return new WaitForSeconds(.1f);
        laserObject[0].transform.position = Pass.temp1;
        // Subtracting half of (temp1 − temp2) from temp1 gives their midpoint: temp1 (4,0,0) and
        // temp2 (0,0,0) put the object at (2,0,0). The pairs used are 1–2, 2–3, 4–6 and 5–6.
        laserObject[0].transform.position -= (Pass.temp1 - Pass.temp2) / 2;

        laserObject[1].transform.position = Pass.temp2;
        laserObject[1].transform.position -= (Pass.temp2 - Pass.temp3) / 2;


        laserObject[2].transform.position = Pass.temp4;
        laserObject[2].transform.position -= (Pass.temp4 - Pass.temp6) / 2;


        laserObject[3].transform.position = Pass.temp5;
        laserObject[3].transform.position -= (Pass.temp5 - Pass.temp6) / 2;


        // Colliders are enabled only after the move, so they become active at the midpoint
        // positions.
        for (int i = 0; i < laserObject.Length; i++)
        {
            laserObject[i].GetComponent<BoxCollider2D>().enabled = true;   
        }
    }


    IEnumerator wait2()
    {
        // Same midpoints as wait, 0.1 s later and without touching the colliders.
        yield return new WaitForSeconds(.2f);

        laserObject2[0].transform.position = Pass.temp1;
        laserObject2[0].transform.position -= (Pass.temp1 - Pass.temp2) / 2;

        laserObject2[1].transform.position = Pass.temp2;
        laserObject2[1].transform.position -= (Pass.temp2 - Pass.temp3) / 2;


        laserObject2[2].transform.position = Pass.temp4;
        laserObject2[2].transform.position -= (Pass.temp4 - Pass.temp6) / 2;


        laserObject2[3].transform.position = Pass.temp5;
        laserObject2[3].transform.position -= (Pass.temp5 - Pass.temp6) / 2;
    }
}
