using UnityEngine;

public class levelManager : MonoBehaviour
{
    public GameObject[] Bus;
	// Use this for initialization
	void Start ()
    {
        // The stored bus index picks the entry in Bus.
        Bus[GameManager.instance.getBus()].gameObject.SetActive(true);
        // Level numbers start at 1, so level 1 is child 0. Past the last level, play starts again
        // at level 1.
        if (GameManager.instance.getSelectedLevel() > transform.childCount) GameManager.instance.selectedLevel(1);
        transform.GetChild(GameManager.instance.getSelectedLevel() - 1).gameObject.SetActive(true);

    }
	
}
