/*
 * While a collider stays inside this trigger, an object on layer 8 or 9 that has a Rigidbody2D
 * loses its spin at each physics step; linear velocity is left unchanged.
 */
using UnityEngine;

public class ZeroVelocityScript : MonoBehaviour
{
    void OnColFunction(Transform collision)
    {
        if (collision.gameObject.layer == 8 || collision.gameObject.layer == 9)
        {
            Rigidbody2D gameobject_rigidbody = collision.GetComponent<Rigidbody2D>();
            if (gameobject_rigidbody != null)
            {
                gameobject_rigidbody.angularVelocity = 0;
            }

        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        OnColFunction(collision.transform);
    }
}
