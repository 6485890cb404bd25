/*
 * Turns a press, drag and release on this object's collider into a launched ball. On press it
 * spawns the selected ball prefab at the pointer, with a hook and a beam circle as its children.
 * While dragging, it aims the ball away from the drag and stretches the hook line. On release it
 * leaves the beam circle at the launch point, picks a beam animation by stretch, sets the ball's
 * velocity, plays a sound and subtracts a cost from the score. The handlers share the spawned
 * objects and cached components through fields, so press must run before drag and release; both of
 * those return early when no ball exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchScript : MonoBehaviour
{
    public Transform CurrentScene;
    public List<GameObject> SelectedBall;
    public GameObject Hook;
    public GameObject BeamCircle;

    private GameObject CurrentBallGameObject;
    private GameObject CurrentHookGameObject;
    private GameObject CurrentBeamCircleGameObject;
    private GameObject IsBallVortex;

    private Rigidbody2D CurrentBallRigidBody2D;

    private SpriteRenderer HookLineSprite;
    private Animator BeamAnimator;

    private Vector2 mouseDownPosition;
    private Vector2 mouseDragPosition;
    private Vector2 mouseDiffirence;

    private Vector2 hookLineSize;

    /// <summary>
    /// The hook's first three children; drag only moves indices 1 and 2, and index 0 keeps its
    /// prefab position.
    /// </summary>
    private Transform[] CurrentHookArrowTransform = new Transform[3];

    /// <summary>
    /// Each arrow's prefab local x, so drag offsets are computed from the rest position and do not
    /// build up.
    /// </summary>
    private float[] hookArrowPositionX = new float[3];

    /// <summary>
    /// Static, so shared by every instance; it is set true inside each handler and cleared at the
    /// end of a release.
    /// </summary>
    public static bool TouchUseAtTarget = false;
    public static int RemoteExplosionBallCount;

    private GameControlSoundsScript _target;
    private GameDescriptionScript _gtarget;

    /// <summary>
    /// GameObject.Find returns null when no object has that name, and GetComponent on it then
    /// throws, so both named objects must exist when this is enabled.
    /// </summary>
    void OnEnable()
    {
        _target = GameObject.Find("GameControlSounds").GetComponent<GameControlSoundsScript>();
        _gtarget = GameObject.Find("GameDescriptionObject").GetComponent<GameDescriptionScript>();
    }

    /// <summary>
    /// Forwards to the description script only while it is enabled, as every description call here
    /// does.
    /// </summary>
    public void _trigger_2()
    {
        if (_gtarget.enabled)
        {
            _gtarget.Trigger_2();
        }
    }

    public void _trigger_6()
    {
        if (_gtarget.enabled)
        {
            _gtarget.Trigger_6();
        }
    }

    /// <summary>
    /// The selection index picks the prefab from SelectedBall, so it must be below the list's count
    /// or Instantiate's argument lookup throws.
    /// </summary>
    void OnMouseDown()
    {
        if (SceneScript.panelModeActive)
        {
            return;
        }
        else
        {
            TouchUseAtTarget = true;

            mouseDownPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            CurrentBallGameObject = Instantiate(SelectedBall[ToogleBallButtons.selectedBall], mouseDownPosition, Quaternion.identity);
            CurrentHookGameObject = Instantiate(Hook, mouseDownPosition, Quaternion.identity);
            CurrentBeamCircleGameObject = Instantiate(BeamCircle, mouseDownPosition, Quaternion.identity);

            // Layer 11 marks a ball still being aimed; release moves it to 8, or to 15 for the
            // vortex ball.
            CurrentBallGameObject.layer = 11;

            // Selection 5 adds to a shared counter checked on release, and selection 7 remembers
            // the ball so release can treat it as the vortex.
            if (ToogleBallButtons.selectedBall == 5)
            {
                RemoteExplosionBallCount++;
            }
            else if (ToogleBallButtons.selectedBall == 7)
            {
                IsBallVortex = CurrentBallGameObject;
            }

            // The hook and beam copy the ball's scale so their sprites match its size before they
            // are parented to it.
            CurrentHookGameObject.transform.localScale = CurrentBallGameObject.transform.localScale;
            CurrentBeamCircleGameObject.transform.localScale = CurrentBallGameObject.transform.localScale;

            CurrentBallGameObject.transform.parent = CurrentScene;
            CurrentHookGameObject.transform.parent = CurrentBallGameObject.transform;
            CurrentBeamCircleGameObject.transform.parent = CurrentBallGameObject.transform;

            try
            {
                CurrentBallRigidBody2D = CurrentBallGameObject.GetComponent<Rigidbody2D>();
                HookLineSprite = CurrentHookGameObject.GetComponent<SpriteRenderer>();
                // GetChild throws when the hook has fewer than three children; the catch logs and
                // rethrows, so the press stops here with the ball already spawned.
                for (int i = 0; i < 3; i++)
                {
                    CurrentHookArrowTransform[i] = CurrentHookGameObject.transform.GetChild(i);
                    if (CurrentHookArrowTransform[i] != null)
                    {
                        hookArrowPositionX[i] = CurrentHookArrowTransform[i].localPosition.x;
                    }
                }
                BeamAnimator = CurrentBeamCircleGameObject.GetComponent<Animator>();
            }
            catch (Exception)
            {
                Debug.LogError("Ball Objeleri alınamadı!!!");
                throw;
            }

            // Only the height is reset to 0.28; the width keeps the prefab value until the first
            // drag sets it.
            hookLineSize = HookLineSprite.size;
            hookLineSize.y = 0.28f;
            HookLineSprite.size = hookLineSize;

            CurrentBallGameObject.SetActive(true);
            CurrentHookGameObject.SetActive(true);
            // The beam circle stays hidden until release turns it on.
            CurrentBeamCircleGameObject.SetActive(false);

            if (_gtarget.enabled)
            {
                _gtarget.Trigger_0();
                _gtarget.Trigger_1();
                _gtarget.Trigger_3();
                _gtarget.Trigger_4();
                _gtarget.Trigger_6();
                _gtarget.Trigger_7();
                _gtarget.Trigger_8();
                _gtarget.Trigger_9();
                _gtarget.Trigger_10();
                _gtarget.Trigger_11();
            }
        }
    }

    private void OnMouseDrag()
    {
        if (SceneScript.panelModeActive || CurrentBallGameObject == null)
        {
            return;
        }
        else
        {
            TouchUseAtTarget = true;

            mouseDragPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Down minus current gives the launch direction, opposite the drag: pressing at (0,0)
            // and dragging to (-1,0) gives (1,0), turning the ball's left axis to face right.
            mouseDiffirence = mouseDownPosition - mouseDragPosition;
            CurrentBallGameObject.transform.rotation = Quaternion.FromToRotation(Vector3.left, mouseDiffirence);

            // The width is divided by the ball's scale so that width times scale equals the
            // clamped stretch from 0 to 6; a drag of 1 on a ball scaled 0.5 gives 2.56 / 0.5 =
            // 5.12.
            hookLineSize.x = Mathf.Clamp(mouseDiffirence.magnitude * 2.56f, 0, 6) / CurrentBallGameObject.transform.localScale.x;
            HookLineSprite.size = hookLineSize;

            // Arrows 1 and 2 move left by 0.05 × i × width, so with width 5.12 they move 0.256 and
            // 0.512.
            for (int i = 1; i < 3; i++)
            {
                CurrentHookArrowTransform[i].localPosition = new Vector2(hookArrowPositionX[i] - 0.05f * i * hookLineSize.x, 0);
            }
        }
    }

    private void OnMouseUp()
    {
        if (SceneScript.panelModeActive || CurrentBallGameObject == null)
        {
            return;
        }
        else
        {
            TouchUseAtTarget = true;

            int point = 0;
            float shootForce = 0;

            // The counter grows on each press of selection 5, so this runs on the release after
            // the eleventh such press, bumps the bomb counter once and starts over.
            if (RemoteExplosionBallCount > 10)
            {
                BombScript.destroyThis++;
                RemoteExplosionBallCount = 0;
            }

            // Clearing the stored vortex means only the ball pressed with selection 7 takes this
            // branch and bumps both vortex counters.
            if (IsBallVortex != null)
            {
                IsBallVortex = null;

                VortexTriggerScript.destroyThis++;
                VortexScript.destroyThis++;
                CurrentBallGameObject.layer = 15;
            }
            else
            {
                CurrentBallGameObject.layer = 8;
            }

            // Reparenting to the scene keeps the beam circle at the launch point while the ball
            // flies off.
            CurrentBeamCircleGameObject.transform.parent = CurrentScene;
            CurrentHookGameObject.SetActive(false);
            CurrentBeamCircleGameObject.SetActive(true);

            // Width times scale recovers the clamped stretch from 0 to 6, and the first threshold
            // it passes wins: 4.2 triggers "b5", and 1.5 or less triggers "b0".
            if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 5.95f)
            {
                BeamAnimator.SetTrigger("b9");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 5.75f)
            {
                BeamAnimator.SetTrigger("b8");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 5.25f)
            {
                BeamAnimator.SetTrigger("b7");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 4.5f)
            {
                BeamAnimator.SetTrigger("b6");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 4f)
            {
                BeamAnimator.SetTrigger("b5");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 3.5f)
            {
                BeamAnimator.SetTrigger("b4");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 2.75f)
            {
                BeamAnimator.SetTrigger("b3");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 2.25f)
            {
                BeamAnimator.SetTrigger("b2");
            }
            else if (hookLineSize.x * CurrentBallGameObject.transform.localScale.x > 1.5f)
            {
                BeamAnimator.SetTrigger("b1");
            }
            else
            {
                BeamAnimator.SetTrigger("b0");
            }

            // A selection outside 0 to 7 leaves the force at 0, so the ball is released with zero
            // speed.
            if (ToogleBallButtons.selectedBall == 0)
            {
                shootForce = 0.325f;
            }
            else if (ToogleBallButtons.selectedBall == 1)
            {
                shootForce = 0.325f;
            }
            else if (ToogleBallButtons.selectedBall == 2)
            {
                shootForce = 0.4f;
            }
            else if (ToogleBallButtons.selectedBall == 3)
            {
                shootForce = 0.5f;
            }
            else if (ToogleBallButtons.selectedBall == 4 || ToogleBallButtons.selectedBall == 5 || ToogleBallButtons.selectedBall == 6 || ToogleBallButtons.selectedBall == 7)
            {
                shootForce = 0.344f;
            }

            CurrentBallRigidBody2D.bodyType = RigidbodyType2D.Dynamic;
            // A zero-length drag is skipped to avoid dividing by zero, so the now-dynamic body
            // keeps its current velocity.
            if (mouseDiffirence.magnitude != 0)
            {
                // Because width equals clamped stretch over scale, this reduces to force ×
                // stretch³ × scale: stretch 5.12, scale 0.5 and force 0.325 give about 0.325 ×
                // 134.2 × 0.5 ≈ 21.8.
                CurrentBallRigidBody2D.velocity = (mouseDiffirence / mouseDiffirence.magnitude) * shootForce * Mathf.Pow(hookLineSize.x, 3) * Mathf.Pow(CurrentBallGameObject.transform.localScale.x, 4);
            }

            // Selections 0 to 3 play the normal shot sound and all others the skill sound.
            if (ToogleBallButtons.selectedBall < 4)
            {
                _target.Shoot();
            }
            else
            {
                _target.SkillShoot();
            }

            // Each launch costs points by selection, from 5 up to 60 for the vortex; unknown
            // selections cost nothing but still count as a ball.
            if (ToogleBallButtons.selectedBall == 0)
            {
                point = point - 5;
            }
            else if (ToogleBallButtons.selectedBall == 1)
            {
                point = point - 10;
            }
            else if (ToogleBallButtons.selectedBall == 2)
            {
                point = point - 20;
            }
            else if (ToogleBallButtons.selectedBall == 3)
            {
                point = point - 30;
            }
            else if (ToogleBallButtons.selectedBall == 4 || ToogleBallButtons.selectedBall == 5 || ToogleBallButtons.selectedBall == 6)
            {
                point = point - 40;
            }
            else if (ToogleBallButtons.selectedBall == 7)
            {
                point = point - 60;
            }

            SceneScript.score += point;
            SceneScript.ballCount++;

            TouchUseAtTarget = false;
            if (_gtarget.enabled)
            {
                _gtarget.Trigger_2();
            }
        }
    }
}
