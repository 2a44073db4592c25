/*
 * Plays the open animation when the mouse enters the collider, then close after 1.75 seconds.
 */
using UnityEngine;
using System.Collections;

public class animation : MonoBehaviour {

    IEnumerator OnMouseEnter() {

        GetComponent<Animation>().Play("open");
        yield return new WaitForSeconds(1.75f);
        GetComponent<Animation>().Play("close");

    }
}
