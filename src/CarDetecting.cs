/*
 * Each physics step looks within 2 units for a car whose CarAIControl is disabled; if found, it
 * shows CarEnterBtn and hands it that car, otherwise it hides the button.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CarDetecting : MonoBehaviour
{
    private CarEnterBtn carBtn;
    // Start is called before the first frame update
    void Start()
    {
        carBtn = FindObjectOfType<CarEnterBtn>();
    }


    void FixedUpdate()
    {

        foreach (var item in Physics.OverlapSphere(transform.position, 2))
        {
            if (item.transform.root.GetComponent<CarAIControl>())
            if (!item.transform.root.GetComponent<CarAIControl>().enabled)
            {
                carBtn.transform.gameObject.SetActive(true);
                carBtn.SetTarget(item.transform.root);
                // Returning here keeps the hide step below from undoing the show.
                return;
            }
        }
        if (carBtn)
        carBtn.transform.gameObject.SetActive(false);
    }
}
