// Stand-in for the first-person shooter asset the game leans on: its weapon, its radar and the
// namespace of its player controller, holding only what gamecontroller and GameHandler use.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class RdarSystem : MonoBehaviour
{
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
    }
}
