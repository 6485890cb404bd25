/*
 * Counts DestroyTime down each frame, then resets it to one second and deactivates the object.
 */
using UnityEngine;

public class DestroyLoadSceneScript : MonoBehaviour
{
    public float DestroyTime = 1f;
    void Update()
    {
        if (DestroyTime > 0f)
            DestroyTime -= Time.deltaTime;
        else
        {
            DestroyTime = 1f;
            gameObject.SetActive(false);
        }
    }
}
