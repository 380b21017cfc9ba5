using UnityEngine;

/// <summary>
/// On a character's child: hands the body to physics when the character dies.
/// </summary>
public class RagdollEnabler : MonoBehaviour
{
    public void ActivateRagdoll()
    {
        foreach (var body in GetComponentsInChildren<Rigidbody>())
            body.isKinematic = false;
        foreach (var col in GetComponentsInChildren<Collider>())
            col.enabled = true;
    }
}
