using System;
using UnityEngine;

[Serializable]
public class playerPhysics : MonoBehaviour
{
    public float pushPower;
    public bool alternateMode;


    /// <summary>
    /// Default push strength, which scales the horizontal move direction into a velocity and force
    /// on pushed bodies.
    /// </summary>
    public playerPhysics() => pushPower = 2.0f;


    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;

        // no rigidbody
        if (body == null || body.isKinematic)
            return;

        // We dont want to push objects below us
        if (hit.moveDirection.y < -0.3f)
            return;

        // Calculate push direction from move direction, horizontal motion only
        Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

        // Apply the push and take strength into account
        body.velocity = pushDir * pushPower;
        body.AddForceAtPosition(pushDir * pushPower, transform.position);
    }
}
