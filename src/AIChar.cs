/*
 * Drives a non-player character's ThirdPersonCharacter on two clocks, with Vector3.zero in
 * target_pos meaning "no destination". Every frame Update steers toward target_pos, slowing to a
 * quarter of speed inside 1.5 units, or stands still when there is no target or stamina is below
 * 0.1. Once per interval a decision step runs. In fighting mode it attacks a close target that
 * still has a Rigidbody, or, with no target, picks the nearest CharLife root within 100 units.
 * Otherwise it joins nearby fighting AIChars once quest progress is complete, and picks terrain
 * waypoints through GetWayPoint.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Vehicles.Car;
using Random = UnityEngine.Random;

public class AIChar : MonoBehaviour
{
    public ThirdPersonCharacter character { get; private set; }
    /// <summary>
    /// Accumulates Time.deltaTime; the decision step in Update runs when it reaches interval and
    /// then resets to 0.
    /// </summary>
    private float interval_timer = 0f;

    /// <summary>
    /// Vector3.zero is the "no destination" marker, so a real point exactly at the world origin is
    /// treated as none.
    /// </summary>
    private Vector3 target_pos;


    private bool fighting_mode_ai;

    public bool Fighting_mode_ai
    {
        get { return fighting_mode_ai; }
    }

    private Transform target_for_attake;

    /// <summary>
    /// Seconds between decision steps.
    /// </summary>
    private float interval = 1f;
    /// <summary>
    /// Movement scale passed to character.Move: 0.3 while wandering, raised to 1 by FigthingOn.
    /// </summary>
    private float speed = 0.3f;
    /// <summary>
    /// Maximum waypoint distance; random retries use 20–100% of it, i.e. 5 to 25 units.
    /// </summary>
    private float new_target_dist = 25;


    void Start()
    {
        speed = 0.3f;
        character = GetComponent<ThirdPersonCharacter>();
        target_pos = Vector3.zero;
        // A random start phase makes agents spawned together reach their first decision on
        // different frames.
        interval_timer = interval * Random.value;
    }

    public void SetAttakedTarged(Transform t)
    {
            target_for_attake = t; 
        // Setting the target before FigthingOn means the next Update chases it at fighting speed.
        FigthingOn();
    }

    public void FigthingOn()
    {
        fighting_mode_ai = true;
        // Re-randomising the phase here also delays the first attack check by up to one interval.
        interval_timer = interval * Random.value;
        speed = 1f;
    }

    public void SetTarget(Transform t)
    {
        target_pos = t.position;
    }
    public void SetTarget(Vector3 t)
    {
        target_pos = t;
    }

    // Update is called once per frame
    void Update()
    {
        // An exhausted character stops and sends Attake(0), and the rest of Update, including the
        // decision timer, is skipped.
        if(character.staminaParam<0.1f)

        {
            character.Move(Vector3.zero, false, false);   
            character.Attake(0);
            return;
        }

        if (fighting_mode_ai)
        {
            // The destination follows the attack target every frame. A target whose Rigidbody is
            // gone, as CharLife removes on death, is dropped.
            if (target_for_attake == null)
                target_pos = Vector3.zero;
            else target_pos = target_for_attake.position;
            if (target_for_attake!=null && target_for_attake.GetComponent<Rigidbody>() == null)
                target_for_attake = null;
        }

        if (target_pos!= Vector3.zero)
        {
            var to_target = target_pos - transform.position;
            // Only horizontal direction is used, so height differences do not tilt or slow the
            // move vector.
            to_target.y = 0;
            
            // Example: at 1.2 units with fighting speed 1 the move vector has length 0.25, letting
            // the character close in without overshooting.
            if (to_target.magnitude < 1.5f)
            {
                character.Move(to_target.normalized * speed/4f, false, false);
            }
            else
            {
                character.Move(to_target.normalized * speed, false, false);
            }
        }
        else
        {
            
            character.Move(Vector3.zero, false, false);
        }

        // Everything below runs at most once per interval.
        interval_timer += Time.deltaTime;
        if (interval_timer < interval)
            return;
        interval_timer = 0;


        if (fighting_mode_ai)
        {
            // Attacks only when within 1.5 units of a target that still has a Rigidbody; any other
            // case sends Attake(0).
            if ((Vector3.Distance(target_pos, transform.position) < 1.5f) && (target_for_attake!=null) && (target_for_attake.GetComponent<Rigidbody>() != null))
        {
            character.Attake(1);
        }
         else
            {
                character.Attake(0);
            }
            // The scan runs only while there is no target. Colliders whose root is this object are
            // skipped, and the nearest root carrying CharLife is kept.
            if(target_for_attake==null)
            foreach (var item in Physics.OverlapSphere(transform.position,100))
            {
                if(item.transform.root.GetInstanceID()!=transform.GetInstanceID())
                if(item.transform.root.GetComponent<CharLife>())
                    {

                        if (target_for_attake == null)
                            target_for_attake = item.transform.root;
                        else
                        {
                            if (Vector3.Distance(target_for_attake.position,transform.position)> Vector3.Distance( item.transform.root.position,transform.position))
                                target_for_attake = item.transform.root;
                        }
                    }
            }

        }
        else
        {
            // In wandering mode, after the quest's end progress is reached, any fighting AIChar
            // within 50 units switches this one to fighting.
            if (QuestSystem.inst.End_progress <= QuestSystem.inst.progress)
                foreach (var item in Physics.OverlapSphere(transform.position, 50))
                {
                    if (item.transform.root.GetInstanceID() != transform.GetInstanceID())
                    if (item.transform.root.GetComponent<AIChar>())
                        {
                            if(item.transform.root.GetComponent<AIChar>().Fighting_mode_ai)
                        FigthingOn();
                        }
                }
            // Within 1 unit of the waypoint counts as arrived and clears it, so a new one is
            // chosen below.
            if ((target_pos - transform.position).magnitude < 1)
                target_pos = Vector3.zero;

            if (target_pos == Vector3.zero)
            {
                // Tries straight ahead first, then up to 10 random horizontal directions at random
                // distances. If all fail, target_pos stays zero and the character stands until the
                // next decision.
                target_pos = GetWayPoint(transform.forward, new_target_dist);

                int iter = 0;
                while (target_pos == Vector3.zero && iter<10)
                {
                    iter++;
                    target_pos = GetWayPoint(new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f)).normalized, new_target_dist* Random.Range(0.2f,1f));
                }
            }
        }
    }
    /// <summary>
    /// Returns Vector3.zero when a ray from 1 unit above the feet hits anything within dist.
    /// Otherwise it probes 2 units down from the point dist ahead at that height, accepting only
    /// hits whose root is named "Terrain". Example: dist 25 needs ground between 1 unit above and 1
    /// unit below the current feet height, 25 units away.
    /// </summary>
    private Vector3 GetWayPoint(Vector3 dir, float dist = 10)
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position + Vector3.up, dir, dist))
            return Vector3.zero;
        if (Physics.Raycast(transform.position + Vector3.up + dir * dist, Vector3.down, out hit, 2))
        {
            if (hit.collider.transform.root.name == "Terrain")
                return hit.point;            
        }
        return Vector3.zero;    }
}
