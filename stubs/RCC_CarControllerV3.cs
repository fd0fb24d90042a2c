// Stand-in for RCC_CarControllerV3, the car controller on the player's car, not the controller
// itself: only the speed that GamePoint reads in its parking zones. The host sets it, as the car's
// physics would.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}
