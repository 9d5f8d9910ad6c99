using UnityEngine;

public class levelManager : MonoBehaviour
{
    public GameObject[] Bus;
	// Use this for initialization
	void Start ()
    {
        // The stored bus index picks the entry in Bus.
        Bus[GameManager.instance.getBus()].gameObject.SetActive(true);
        // Level numbers start at 1, so level 1 is child 0.
        transform.GetChild(GameManager.instance.getSelectedLevel() - 1).gameObject.SetActive(true);

    }
	
}
