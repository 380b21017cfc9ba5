// Stand-in for the game's character controller on Unity's animator (not in these files): it moves
// the transform directly, at a walking speed, and keeps the attack and standing state it is given.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        const float walkingSpeed = 2f;

        public float staminaParam = 1;
        public float strangthParam = 1;
        public float m_AnimSpeedMultiplier = 1;

        public int attake;
        public bool isStandable = true;

        public void Move(Vector3 move, bool crouch, bool jump)
        {
            transform.position += move * m_AnimSpeedMultiplier * walkingSpeed * Time.deltaTime;
        }

        public void Attake(int type)
        {
            attake = type;
        }

        public void SetIsStandable(bool standable)
        {
            isStandable = standable;
        }
    }
}
