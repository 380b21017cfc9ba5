// Stand-in for the car's AI driver (not in these files): a disabled one marks a parked car.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarAIControl : MonoBehaviour
    {
    }
}
