/*
 * Holds a character's health in lifes and turns collisions and direct calls into damage.
 * OnCollisionEnter takes the other body's momentum, or this body's speed when the other has no
 * Rigidbody, and passes values above 5 to SetDamage. SetDamage knocks the character down and puts
 * an AIChar into fighting mode. At zero health it either ends the game for the player or ragdolls
 * the NPC, grants experience, drops money and counts the kill.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class CharLife : MonoBehaviour
{
    public Transform money;
    public float lifes = 10;
    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {
    }

    void OnCollisionEnter(Collision c)
    {

        foreach (var item in c.contacts)
        {
            float damage = 0;

            if (item.otherCollider.transform.root.GetComponent<Rigidbody>())
            {
                // Example: a 1000 kg body at 10 m/s gives 10 * 1000 / 1000 = 10 damage, which
                // passes the threshold of 5.
                damage = item.otherCollider.transform.root.GetComponent<Rigidbody>().velocity.magnitude *
                     item.otherCollider.transform.root.GetComponent<Rigidbody>().mass / 1000;
            }
            else
            {
                // Without another Rigidbody, this character's own speed is halved: falling at 12
                // m/s gives 6 damage.
                damage = GetComponent<Rigidbody>().velocity.magnitude / 2;
            }
            if (damage > 5)
            {
                SetDamage(damage);
            }

            // Only the first contact of a collision is evaluated.
            return;
        }
    }

    public void SetDamage(float v)
    {
        // Once the death branch has destroyed ThirdPersonCharacter, later calls return here.
        if(!GetComponent<ThirdPersonCharacter>())
            return;
        GetComponent<ThirdPersonCharacter>().SetIsStandable(false);
        lifes -= v;
        if(GetComponent<AIChar>())
            GetComponent<AIChar>().FigthingOn();
        if (lifes <= 0)
        {
            bool play = false;
            // The player is recognised by an enabled ThirdPersonUserControl. Killing anyone else
            // awards 100 experience.
            if (GetComponent<ThirdPersonUserControl>().enabled)
            {
                play = true;
            }
            else
            {
                CharParameters.inst.AddExp(100);
            }

            if (!play)
            {
                GetComponent<Collider>().enabled = false;
                Destroy(GetComponent<AIChar>());
                Destroy(GetComponent<ThirdPersonUserControl>());
                Destroy(GetComponent<ThirdPersonCharacter>());

                GetComponent<Animator>().enabled = false;
                Destroy(GetComponent<Rigidbody>());

                if (GetComponentInChildren<RagdollEnabler>())
                {
                    GetComponentInChildren<RagdollEnabler>().ActivateRagdoll();
                }

                GetComponent<ThirdPersonCharacter>().SetIsStandable(false);
            }

            if (play)
            {
                GameMenu.Instance.OnEnd(false,0,0,-1);
                // On replay, health is restored to Max_health * 100, the same scale CharParameters
                // uses.
                GameMenu.Instance.OnReplaySuccess += () => { lifes= CharParameters.inst.Max_health*100f; };
            }
            else
            {
                // The corpse object is removed 10 seconds later.
                Destroy(gameObject, 10);
                if (money)
                {
                    Instantiate(money, transform.position + Vector3.up, default(Quaternion));
                }

                Dostizhenia.inst.KilledPeople++;
            }

        }
    }
}
