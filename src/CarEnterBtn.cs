using UnityEngine;

/// <summary>
/// The button that enters a parked car; CarDetecting shows it and aims it at the car.
/// </summary>
public class CarEnterBtn : MonoBehaviour
{
    public Transform target;

    public void SetTarget(Transform t)
    {
        target = t;
    }
}
