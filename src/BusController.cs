/*
 * When enabled, this component points the map at the bus. When the bus hits an object tagged
 * GameOver or TrafficCar, it freezes the bus's physics and reports a failed level through
 * EventRelay.
 */
using UnityEngine;

public class BusController :MonoBehaviour {
    public KGFMapSystem map;
    public Animation _animation;
    private Rigidbody _rig;
    // Use this for initialization
    void OnEnable () {
        map.SetTarget(this.gameObject);
        _rig = gameObject.GetComponent<Rigidbody>();
	}
	void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}
    private void OnCollisionEnter(Collision other) {
         
        if (other.collider.tag == "GameOver" || other.collider.tag == "TrafficCar") {
            _rig.isKinematic = true;
            EventRelay.eventRelay(EventRelay.GameState.LeveFailed, this);

        }
         
    }
}
