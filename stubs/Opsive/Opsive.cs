// Stand-in for the Opsive Third Person Controller: the character's list of abilities and the punch ability, which only records that it was started.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class Ability : MonoBehaviour
    {
        public bool IsActive { get; private set; }

        public void StartAbility() { IsActive = true; }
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
