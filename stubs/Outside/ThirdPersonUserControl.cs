// Stand-in for the player's input control of the character (not in these files): an enabled one
// marks the player.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonUserControl : MonoBehaviour
    {
    }
}
