// Stand-ins for the car-controller asset's camera scripts: the game only turns them off.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
}

public class RCCCamManager : MonoBehaviour
{
}
