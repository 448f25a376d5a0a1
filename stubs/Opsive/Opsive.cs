// Stand-in for the Opsive Third Person Controller: the character's list of abilities and the punch ability, whose start does nothing here.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class Ability : MonoBehaviour
    {
        public void StartAbility() { }
    }

    public class RigidbodyCharacterController : MonoBehaviour
    {
        public Ability[] Abilities;
    }
}

// The scripts name it without the namespace.
public class Punch : Opsive.ThirdPersonController.Ability
{
}
