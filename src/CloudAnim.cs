/*
 * Scrolls each cloud left at its own CloudSpeed entry, matched by index, and wraps it back to x =
 * 12 once it passes x = -12. CloudSpeed must hold at least as many entries as Clouds.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloudAnim : MonoBehaviour
{
    public List<float> CloudSpeed;
    public List<Transform> Clouds;
    void LateUpdate()
    {
        CloudMove();
    }
    void CloudMove()
    {
        int i = 0;
        foreach (Transform CurrentCloud in Clouds)
        {
            if (CurrentCloud.position.x < -12f)
                CurrentCloud.position = new Vector3(12f, CurrentCloud.position.y, CurrentCloud.position.z);
            else
                CurrentCloud.Translate(-CloudSpeed[i] * Time.deltaTime, 0f, 0f);
            i++;
        }
    }
}
