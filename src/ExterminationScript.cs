/*
 * Removes objects it touches. Objects on layer 8 or 9 are deactivated with a sound. Touching layer
 * 15 raises the shared destroyThis counters of VortexTriggerScript and VortexScript, and
 * VortexScript reads that rise as the signal to collapse. Background-tagged objects on layer 9 and
 * anything on layer 11 are ignored.
 */
using UnityEngine;

public class ExterminationScript : MonoBehaviour
{
    public bool smallExterminaton;
    Animator objAnimation;
    GameObject other;
    float lifeTime;
    GameControlSoundsScript _target;
    void OnEnable()
    {
        _target = GameObject.Find("GameControlSounds").GetComponent<GameControlSoundsScript>();
    }
    void Start()
    {
        if (smallExterminaton)
        {
            objAnimation = GetComponent<Animator>();
            lifeTime = 0f;
        }
    }
    void DestroySelf()
    {
        if (other != null)
        {
            _target.ExterminatorDestroy();
            Destroy(other);
        }
    }
    void OnColFunction(Transform collision)
    {
        if (collision.gameObject.layer == 9 && collision.tag == "BackGround" || collision.gameObject.layer == 11)
            return;
        // In small mode every touch sets the animation flag. Each Ball_Extermination touch
        // schedules DestroySelf with a growing delay: 0 s, then 0.05 s, 0.1 s and so on. Each
        // delayed call destroys whichever object was stored last.
        if (smallExterminaton)
        {
            objAnimation.SetBool("smallExtermination", true);
            if (collision.tag == "Ball_Extermination")
            {
                Invoke("DestroySelf", lifeTime);
                lifeTime += 0.05f;
                other = collision.gameObject;
                return;
            }
        }
        if (collision.gameObject != null)
            if (collision.gameObject.layer == 8 || collision.gameObject.layer == 9)
            {
                _target.ExterminatorDestroy();
                collision.gameObject.SetActive(false);
                lifeTime += 0.05f;

            }
        if (collision.gameObject.layer == 15 && collision.gameObject != null)
        {
            VortexTriggerScript.destroyThis += 1;
            VortexScript.destroyThis += 1;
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
    void OnCollisionEnter2D(Collision2D collision)
    {
        OnColFunction(collision.transform);
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        OnColFunction(collision.transform);
    }
    void OnDisable()
    {
        enabled = false;
    }
}
