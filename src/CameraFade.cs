using UnityEngine;

public class CameraFade : MonoBehaviour {
    public GameObject fadePnl;
    // Shows the full-screen fade panel over the level.
    public void showPnl() {
        fadePnl.SetActive(true);
    }
    public void hidePnl() {
        fadePnl.SetActive(false);
    }
}
