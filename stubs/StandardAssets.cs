// Stand-in for Unity's Standard Assets first-person scripts: plain MonoBehaviours. The project
// only switches FPSInputController on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}

public class CharacterMotor : MonoBehaviour
{
}
