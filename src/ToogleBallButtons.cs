/*
 * Keeps one ball toggle highlighted and records its index in the static selectedBall. Start
 * highlights index 0 only. OnClick gives the toggle the event system has selected full opacity and
 * its on-sprite, and dims every other toggle to 60% with its off-sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ToogleBallButtons : MonoBehaviour
{
    public static int selectedBall = 0;
    public List<Image> ToogleImage;
    public List<Sprite> ActiveOffSprites;
    public List<Sprite> ActiveOnSprites;

    void Start()
    {
        ToogleImage[0].color = new Color(1, 1, 1, 1);
        ToogleImage[0].sprite = ActiveOnSprites[0];
        selectedBall = 0;
    }

    public void OnClick()
    {
        int index = 0;
        foreach (var item in ToogleImage)
        {
            if (item.gameObject == EventSystem.current.currentSelectedGameObject)
            {
                item.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                item.sprite = ActiveOnSprites[index];
                selectedBall = index;
            }
            else
            {
                item.color = new Color(1, 1, 1, 0.6f);
                item.sprite = ActiveOffSprites[index];
            }
            index++;
        }
    }
}
