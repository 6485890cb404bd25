/*
 * Pushes any Rigidbody2D that enters or stays in this trigger straight away from this object's
 * position. It replaces the body's velocity rather than adding force. The speed is Power times 20,
 * so the default of 0.25 gives 5 units per second.
 */
using UnityEngine;

public class ExplosionScript : MonoBehaviour
{
    private ExplosionScript script;
    public float Power = 0.25f;
    void Awake()
    {
        try
        {
            script = GetComponent<ExplosionScript>();
        }
        catch (System.Exception)
        {
            throw;
        }
    }
    void OnColFunction(Transform collision)
    {
        Rigidbody2D _rigidbody = collision.GetComponent<Rigidbody2D>();
        if (_rigidbody != null)
        {
            // A body exactly at the centre has no direction and is left alone.
            if ((collision.position - this.transform.position).normalized.magnitude != 0f)
                _rigidbody.velocity = Power * 20f * (collision.position - this.transform.position).normalized /
                                      (collision.position - this.transform.position).normalized.magnitude;
        }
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
