/*
 * Runs a ball that explodes on contact, or, when Remote is set, once the shared static flag bomb
 * is true. Exploding detaches and shows the first child as the effect, plays a sound and
 * deactivates the ball. Each LateUpdate runs three steps in order: a check against the shared
 * counter destroyThis, the remote detonation, and a fade-out once that check has fired. The fade
 * turns the sprite black, then lowers its alpha, then plays a sound and deactivates the object.
 * Start needs a SpriteRenderer, a parent and a child, and logs and rethrows otherwise.
 */
using UnityEngine;

public class BombScript : MonoBehaviour
{
    public bool Remote;
    private Transform CurrentScene;
    private GameObject BombEffectGameObject;
    private Color ThisColor = new Color(1f, 1f, 1f, 1f);
    private SpriteRenderer ThisSprite;
    private bool destroyEventActive;
    private bool destroyState;
    /// <summary>
    /// Shared by every instance: each bomb records the value it first sees, and any later rise past
    /// that value sends this bomb into the fade-out.
    /// </summary>
    public static int destroyThis = 1;
    public static bool bomb;
    private int ballCount;
    private GameControlSoundsScript _target;
    void OnEnable()
    {
        _target = GameObject.Find("GameControlSounds").GetComponent<GameControlSoundsScript>();
    }
    void Start()
    {
        try
        {
            ThisSprite = GetComponent<SpriteRenderer>();
            CurrentScene = transform.parent;
            BombEffectGameObject = transform.GetChild(0).gameObject;
        }
        catch (System.Exception)
        {
            Debug.LogError("Bomb Ball ERROR!!!");
            throw;
        }
    }
    void LateUpdate()
    {
        RemoteBombIsNotAlone(!destroyEventActive);
        BombEvent(Remote && bomb && !destroyEventActive);
        DestroyEvent(destroyEventActive);
    }
    void RemoteBombIsNotAlone(bool active)
    {
        if (!active)
            return;
        // A ballCount of 0 means no value is recorded yet. Example: a bomb records 1, another
        // script raises destroyThis to 2, and because 1 < 2 this bomb's destroy event starts.
        if (ballCount == 0)
            ballCount = destroyThis;
        if (ballCount < destroyThis)
            destroyEventActive = true;
    }
    void DestroyEvent(bool active)
    {
        if (!active)
            return;
        if (!destroyState)
        {
            // At 60 fps blue drops by about 0.067 per frame, so the grey reaches below 0 in about
            // 0.25 s, and alpha then falls to zero in about 0.33 s.
            ThisColor.b -= Time.deltaTime * 4f;
            ThisColor.r = ThisColor.g = ThisColor.b;
            ThisSprite.color = ThisColor;
            if (ThisColor.b < 0f)
                destroyState = true;
        }
        else
        {
            ThisColor.a -= Time.deltaTime * 3f;
            ThisSprite.color = ThisColor;
            if (ThisColor.a < 0f)
            {
                _target.ExterminatorDestroy();
                gameObject.SetActive(false);
            }
        }
    }
    void OnColFunction(Transform collision)
    {
        if (collision.gameObject.layer == 9 && collision.tag == "BackGround")
            return;
        // Objects on layers 10 to 12 never set the bomb off, and remote bombs never explode on
        // contact, only through the bomb flag.
        if (!Remote && collision.gameObject.layer != 10 && collision.gameObject.layer != 11 && collision.gameObject.layer != 12)
            BombEvent(true);
    }
    void BombEvent(bool active)
    {
        if (!active)
            return;
        TouchScript.RemoteExplosionBallCount = 0;
        // Reparenting the effect to the ball's former parent keeps it active and visible after
        // this object is deactivated two lines below.
        BombEffectGameObject.transform.parent = CurrentScene;
        BombEffectGameObject.SetActive(true);
        gameObject.SetActive(false);
        if (tag == "Ball_Extermination")
        {
            _target.ExterminationExplosion();
        }
        else
        {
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
        enabled = false;
    }
}
