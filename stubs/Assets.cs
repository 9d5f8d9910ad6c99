// Stand-ins for two bought Unity assets that no registry serves: the KGF minimap and the RCC car
// controller, as components with only the members the game calls.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour
{
    public void SetTarget(GameObject target) => Debug.Log("map follows " + target.name);
}

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
}
