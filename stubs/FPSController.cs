// Stand-ins for the first-person movement scripts of the engine's standard assets. The game's scripts
// only turn them on and off; they move nothing.
using UnityEngine;

public class FPSController : MonoBehaviour
{
}

public class FPSInputController : MonoBehaviour
{
}
