/*
 * Runs one vortex ball's life cycle. The first qualifying collision starts an animation, a
 * quickening heartbeat and a five-second timer; when the timer ends, the child effect moves to the
 * parent and this object deactivates. Separately, Update snapshots the shared destroyThis counter,
 * and once the counter rises above that snapshot the ball fades to black, then to transparent,
 * reports ExterminatorDestroy and deactivates. Objects on layer 11 skip both paths.
 */
using UnityEngine;

public class VortexTriggerScript : MonoBehaviour
{
    /// <summary>
    /// Shared by every vortex ball; raising it starts the fade in each ball whose snapshot is
    /// lower.
    /// </summary>
    public static int destroyThis = 1;

    Transform CurrentScene;
    GameObject VortexEffectGameObject;
    SpriteRenderer ThisSprite;
    Color ThisColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    Animator objAnimation;

    bool inTrigger;
    bool destroyEventActive;
    bool destroyState;
    int ballCount;
    float triggerTime = 5f;
    /// <summary>
    /// Delay before the next heartbeat; the intervals run 1.0, 0.865, 0.73, 0.595, 0.46 and 0.325,
    /// then stay at 0.19.
    /// </summary>
    float heartCounter = 1.0f;
   


    GameControlSoundsScript _target;
    GooglePlaygameScript _ptarget;

    void OnEnable()
    {
        // Both lookups need objects with these exact names in the scene; otherwise GetComponent is
        // called on null and throws.
        _target = GameObject.Find("GameControlSounds").GetComponent<GameControlSoundsScript>();
        _ptarget = GameObject.Find("GooglePlayManager").GetComponent<GooglePlaygameScript>();
    }

    void Start()
    {



        destroyEventActive = false;
        inTrigger = false;
        try
        {
            CurrentScene = transform.parent; // Object in current scene
            ThisSprite = GetComponent<SpriteRenderer>();
            // GetChild(0) throws when there is no child, and the error is logged and rethrown.
            VortexEffectGameObject = transform.GetChild(0).gameObject; // child object
            objAnimation = GetComponent<Animator>();
        }
        catch (System.Exception)
        {
            Debug.LogError("Vortex Ball ERROR!!!");
            throw;
        }
    }

    void Update()
    {

        if (gameObject.layer == 11) return;
        // The snapshot and the achievement unlock run once: destroyThis starts at 1 and only rises.
        if (ballCount == 0)
        {
            ballCount = destroyThis;
           
                _ptarget.UnlockAchievement(GPGSIds.achievement_use_vortex);
        
        }

        if (ballCount < destroyThis)
        {
            destroyEventActive = true;
        }
        if (destroyEventActive)
        {

            if (!destroyState)
            {
                // Blue drops by 4 per second and red and green copy it, so the sprite goes from
                // white to black in about 0.25 s. Alpha then falls by 3 per second for about 0.33
                // s.
                ThisColor.b -= Time.deltaTime * 4f;
                ThisColor.r = ThisColor.g = ThisColor.b;

                ThisSprite.color = ThisColor;

                if (ThisColor.b < 0.0f)
                {
                    destroyState = true;
                }
            }
            else
            {
                ThisColor.a -= Time.deltaTime * 3f;
                ThisSprite.color = ThisColor;
                if (ThisColor.a < 0.0f)
                {
                    _target.ExterminatorDestroy();
                    gameObject.SetActive(false);
                }
            }
        }
    }

    void VortexTrigger()
    {
        if (destroyEventActive) return;
        // Reparenting keeps the effect active after this object is deactivated below.
        VortexEffectGameObject.transform.parent = CurrentScene;
        VortexEffectGameObject.SetActive(true);
        this.enabled = false;
        gameObject.SetActive(false);
    }

    public void _playSound()
    {
        // Invoke still fires on a disabled component, so this check ends the chain.
        if (!this.enabled) return;
        _target.HeartOfBall();
        Invoke("_playSound", heartCounter);
        if (heartCounter > 0.25f) heartCounter -= 0.135f;
    }

    // Hareket Edenin COl nesnesinde
    void OnColFunction(Transform collision)
    {

        if (destroyEventActive) return;

        if (collision.gameObject.layer == 9 && collision.tag == "BackGround") return;
        // Both enter and stay contacts lead here; inTrigger allows only the first qualifying
        // contact to start the sequence.
        if (collision.gameObject.layer != 11 && gameObject.layer != 11 && !inTrigger)
        {
            inTrigger = true; // once oldugu icin 1 kere donucek fonk
            objAnimation.SetBool("smallExtermination", true);
            Invoke("VortexTrigger", triggerTime);
            Invoke("_playSound", 0);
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
    void OnDisable()
    {
        this.enabled = false;
    }
}
