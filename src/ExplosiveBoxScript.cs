/*
 * A box that blows up on a hard enough contact. On each touch it compares its own kinetic energy
 * with the other body's, and if they differ by more than TriggerForce it counts itself in
 * SceneScript, detaches and shows its first child as the explosion, deactivates itself and plays a
 * sound. Background-tagged objects never set it off.
 */
using UnityEngine;

public class ExplosiveBoxScript : MonoBehaviour
{
    public Transform currentTransform;
    private ExplosiveBoxScript script;
    private Rigidbody2D thisRigidBody;
    private GameObject ExplosionGameObject;
    public float TriggerForce = 1f;
    private GameControlSoundsScript _target;
    void OnEnable()
    {
        _target = GameObject.Find("GameControlSounds").GetComponent<GameControlSoundsScript>();
    }
    void Start()
    {
        try
        {
            script = GetComponent<ExplosiveBoxScript>();
            thisRigidBody = GetComponent<Rigidbody2D>();
            ExplosionGameObject = gameObject.transform.GetChild(0).gameObject;
        }
        catch (System.Exception)
        {
            throw;
        }
    }
    float KineticEnergy(Rigidbody2D targetRb)
    {
        // Half of mass times speed squared: for example, mass 2 at speed 1.5 gives 2.25.
        return 0.5f * targetRb.mass * Mathf.Pow(targetRb.velocity.magnitude, 2);
    }
    void OnColFunction(Transform collision)
    {
        if (collision.tag == "BackGround")
            return;
        float boxEnergy = KineticEnergy(thisRigidBody);
        float targetEnergy;
        Rigidbody2D targetRb = collision.gameObject.GetComponent<Rigidbody2D>();
        if (targetRb != null)
            targetEnergy = KineticEnergy(targetRb);
        else
            targetEnergy = 0f;
        // The absolute difference is used, so a fast object hitting a resting box sets it off as
        // well. A body with no Rigidbody2D counts as zero energy.
        if (Mathf.Abs(boxEnergy - targetEnergy) > TriggerForce)
        {
            SceneScript.explosiveBoxCount++;
            ExplosionGameObject.transform.parent = currentTransform;
            ExplosionGameObject.SetActive(true);
            gameObject.SetActive(false);
            _target.ExplosionBomb();
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        OnColFunction(collision.transform);
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        OnColFunction(collision.transform);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        OnColFunction(collision.transform);
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        OnColFunction(collision.transform);
    }
    void OnDisable()
    {
        script.enabled = false;
    }
}
