using UnityEngine;

public class NoneMetalObjectsScript : MonoBehaviour
{
    /// <summary>
    /// SceneScript raises it for 0.25 s on the freeze swipe; a non-metal object freezes for the rest of the level.
    /// </summary>
    public static bool FreezeActiveOnRemote;
    private Rigidbody2D thisRigidBody;
    void Start()
    {
        thisRigidBody = GetComponent<Rigidbody2D>();
    }
    void LateUpdate()
    {
        FreezeEvent(FreezeActiveOnRemote);
    }
    void FreezeEvent(bool active)
    {
        if (!active)
            return;
        thisRigidBody.velocity = Vector2.zero;
        thisRigidBody.angularVelocity = 0f;
        thisRigidBody.bodyType = RigidbodyType2D.Static;
        enabled = false;
    }
}
