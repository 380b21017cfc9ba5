/*
 * Shows a button while a collider with an enabled ThirdPersonUserControl is inside this trigger,
 * and hides it at start and on exit.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;


public class ShowButtonByTrigger : MonoBehaviour
{
  public Transform button;

  void Start() {
    button.gameObject.SetActive(false);
  }

  void OnTriggerEnter(Collider c) {
    // Other colliders, or a character whose control is disabled, leave the button as it is.
    if (c.GetComponent<ThirdPersonUserControl>() && c.GetComponent<ThirdPersonUserControl>().enabled)
      button.gameObject.SetActive(true);
  }

  void OnTriggerExit(Collider c) {
     if (c.GetComponent<ThirdPersonUserControl>() && c.GetComponent<ThirdPersonUserControl>().enabled)
      button.gameObject.SetActive(false);
  }
}
