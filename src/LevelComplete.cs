/*
 * Ends a level when an object tagged Player enters this trigger. It mutes all audio, freezes the
 * bus's physics and plays its animation, then waits one second before sending LevelComplete
 * through EventRelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelComplete : MonoBehaviour {
    public GameObject peopleGroup;
    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}
    protected void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            AudioListener.volume = 0f;
            other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // This expects the Player object to carry a BusController with its animation field
            // assigned.
            other.gameObject.GetComponent<BusController>()._animation.Play();
            
            StartCoroutine(waitForAnimatiion());
        }
    }
     IEnumerator waitForAnimatiion() {
       yield return new WaitForSeconds(1);
        EventRelay.eventRelay(EventRelay.GameState.LevelComplete, this);
    }
}
