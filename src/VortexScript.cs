/*
 * A vortex whose phases are driven by flags in Update. It grows to VortexScaleValue, deepens the
 * static VortexEffect darkness and distortion, stays active for vortexActiveTime, then shrinks,
 * fades the effect back and deactivates. While active it removes non-green objects on layer 8 or 9
 * near its starting position. A rise in destroyThis skips straight to the collapse without the
 * explosion effect.
 */
using UnityEngine;

public class VortexScript : MonoBehaviour
{
    public Transform CurrentScene;
    [Range(1.6f, 10f)]
    public float vortexActiveTime = 5f;
    [Range(10f, 200f)]
    public float VortexSpeed = 50f;
    [Range(0.4f, 1.6f)]
    public float VortexScaleValue = 0.75f;
    [Range(10f, 500f)]
    public float VortexGravity = 50f;
    private bool scaleActive = true;
    [Range(-10f, 1f)]
    public float m_DarkRange;
    [Range(-2.5f, 2.5f)]
    public float m_Distortion = -2.5f;
    [Range(0f, 3f)]
    public float vortexDestroyDistance = 2f;
    private GameObject ExplosionEffectGameObject;
    /// <summary>
    /// Shared by every vortex: each records the value it first sees and collapses once the value
    /// rises past it.
    /// </summary>
    public static int destroyThis = 1;
    private Camera mainCamera;
    private Vector3 vortexPosition;
    private float vortexLocalTimer;
    private float vortexScaleValue;
    private float vortexStaticScale;
    private bool timerActive;
    private bool vortexDestroySelf;
    private bool blacHoleScaleActive;
    private bool blackHoleDestroySelf;
    private bool destroyEventActive;
    private int ballCount;
    private GameControlSoundsScript _target;
    void OnEnable()
    {
        _target = GameObject.Find("GameControlSounds").GetComponent<GameControlSoundsScript>();
        _target.ActiveVortex();
    }
    void Start()
    {
        try
        {
            CurrentScene = transform.parent;
            ExplosionEffectGameObject = transform.GetChild(0).gameObject;
        }
        catch (System.Exception)
        {
            Debug.LogError("Vortex Ball ERROR!!!");
            throw;
        }
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        vortexPosition = gameObject.transform.position;
        vortexScaleValue = transform.localScale.x;
        vortexStaticScale = VortexScaleValue;
        VortexEffect.vortexDarkRange = m_DarkRange;
        vortexLocalTimer = vortexActiveTime;
        VortexEffect.vortexActive = true;
        // The centre is given to the effect in viewport coordinates, 0 to 1 across the screen, and
        // is set only once here.
        if (this.transform != null)
        {
            VortexEffect.vortexCenter =
                mainCamera.WorldToViewportPoint(this.transform.position);
        }
        gameObject.layer = 1;
    }
    void Update()
    {
        // A phase that ends this frame sets the next phase's flag, and that phase then runs in the
        // same Update. For example, BlackHoleScale runs right after VortexScale finishes.
        VortexScale(scaleActive);
        BlackHoleScale(blacHoleScaleActive);
        VortexAutoRotation();
        VortexIsNotAlone(!destroyEventActive);
        VortexActiveTimer(timerActive && !destroyEventActive);
        VortexDestroySelfEvent(vortexDestroySelf);
        BlackHoleDestroySelfEvent(blackHoleDestroySelf);
    }
    void VortexIsNotAlone(bool active)
    {
        if (!active)
            return;
        if (ballCount == 0)
            ballCount = destroyThis;
        if (ballCount < destroyThis)
        {
            destroyEventActive = true;
            timerActive = false;
            vortexDestroySelf = true;
            blackHoleDestroySelf = true;
        }
    }
    void VortexScale(bool active)
    {
        if (!active)
            return;
        // The scale grows by 0.75 per second and is clamped to the target, so going from 0 to the
        // default 0.75 takes one second.
        vortexScaleValue += Time.deltaTime * 0.75f;
        if (vortexStaticScale < vortexScaleValue || vortexStaticScale == vortexScaleValue)
        {
            vortexScaleValue = vortexStaticScale;
            scaleActive = false;
            blacHoleScaleActive = true;
        }
        transform.localScale = new Vector2(vortexScaleValue, vortexScaleValue);
    }
    void BlackHoleScale(bool active)
    {
        if (!active)
            return;
        // Example: from an inspector value of 1, the dark range reaches its 0.025 floor after
        // about 0.49 s, and distortion rises by about 0.49 over that time.
        m_DarkRange -= Time.deltaTime * 2f;
        m_Distortion += Time.deltaTime * 1f;
        if (m_DarkRange < 0.025f)
        {
            m_DarkRange = 0.025f;
            blacHoleScaleActive = false;
            timerActive = true;
        }
        VortexEffect.vortexDarkRange = m_DarkRange;
        VortexEffect.vortexDistortion = m_Distortion;
    }
    void VortexAutoRotation()
    {
        transform.Rotate(Vector3.back, VortexSpeed * Time.deltaTime);
    }
    void VortexActiveTimer(bool active)
    {
        if (!active)
            return;
        if (vortexLocalTimer > 0f)
            vortexLocalTimer -= Time.deltaTime;
        else
        {
            vortexScaleValue = transform.localScale.x;
            timerActive = false;
            vortexDestroySelf = true;
            blackHoleDestroySelf = true;
            Invoke("vortexExplosionSoundEffect", 0f);
        }
    }
    void vortexExplosionSoundEffect()
    {
        _target._stopNow();
        _target.ExplosionVortex();
    }
    void VortexDestroySelfEvent(bool active)
    {
        if (!active)
            return;
        // The scale shrinks by 4 per second, so from 0.75 it reaches zero in about 0.19 s.
        vortexScaleValue -= Time.deltaTime * 4f;
        if (vortexScaleValue > 0f)
            transform.localScale = new Vector2(vortexScaleValue, vortexScaleValue);
        else
            vortexDestroySelf = false;
    }
    void BlackHoleDestroySelfEvent(bool active)
    {
        if (!active)
            return;
        // The fade-back from 0.025 to 1 takes 0.65 s, and this step, not the shrink, decides when
        // the object is deactivated.
        m_DarkRange += Time.deltaTime * 1.5f;
        m_Distortion -= Time.deltaTime * 0.75f;
        if (m_DarkRange < 1f)
        {
            VortexEffect.vortexDarkRange = m_DarkRange;
            VortexEffect.vortexDistortion = m_Distortion;
        }
        else
        {
            // When the collapse came from the shared counter, no explosion effect is shown.
            if (!destroyEventActive)
            {
                ExplosionEffectGameObject.transform.parent = CurrentScene;
                ExplosionEffectGameObject.transform.localScale = new Vector3(2f, 2f, 2f);
                ExplosionEffectGameObject.SetActive(true);
            }
            // vortexActive is static, so clearing it switches the screen effect off for all
            // vortices.
            VortexEffect.vortexActive = false;
            gameObject.SetActive(false);
        }
    }
    void OnColFunction(Transform collision)
    {
        if (collision.tag != "BackGround")
            if (collision.gameObject.layer == 8 || collision.gameObject.layer == 9)
                if (timerActive)
                {
                    Vector3 collisionPosition = collision.position;
                    // Distance is measured from vortexPosition, recorded in Start, so only objects
                    // near the starting point are removed. Green cans are spared.
                    if ((vortexPosition - collisionPosition).magnitude < vortexDestroyDistance)
                        if (collision.tag != "Can_Green_Thick" && collision.tag != "Can_Green_Tall" &&
                        collision.tag != "Can_Green_Thin" && collision.tag != "Can_Green_Small" &&
                        collision.tag != "Can_Green_Star" && collision.tag != "Can_Green_SmallStar" &&
                        collision.tag != "Can_Green_BigStar")
                            collision.gameObject.SetActive(false);
                }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        OnColFunction(collision.transform);
    }
}
