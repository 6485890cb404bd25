/*
 * Shows the info panel for five special balls: one toggle is enlarged with its description
 * visible, and each ball's bar fills toward its share of the stars needed for unlocking. Start and
 * OnClick restyle every toggle through FixIt (locked or unlocked look) and SizeIt (selected or
 * not). They then set percentCalculateActive, so LateUpdate runs PercentCalculate once; that
 * computes the targets, empties the bars and hands over to ProgressBarEvent, which fills them
 * frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ToggleInfoButtonsScript : MonoBehaviour
{
    public List<GameObject> DescriptionImage;
    /// <summary>
    /// Static, so every instance shares it; Start resets it to 0.
    /// </summary>
    public static int selectedInfoBall = 0;
    public List<Image> ToogleImage;
    public List<Sprite> ActiveOnSprites;
    public List<Sprite> PassiveOnSprites;
    Vector3 DefaultSize = new Vector3(1, 1, 1);
    Vector3 ClickSize = new Vector3(1.5f, 1.5f, 1);

    /// <summary>
    /// percentCalculateActive asks for one PercentCalculate pass, which clears it and sets
    /// progressBarActive to start the fill animation.
    /// </summary>
    bool percentCalculateActive = false;
    bool progressBarActive = false;

    public List<Image> ProgressBarsImage;
    public List<RectTransform> ProgressBarRect;
    public List<Image> Off_Back;
    public List<Image> Off_Progress;
    public List<Image> Off_Text;

    float[] Percent = new float[5];
    /// <summary>
    /// Counts the toggles that are not the selected object during OnClick; a count of five means
    /// the click matched none of them.
    /// </summary>
    int unselectedCount;


    void Start()
    {
        int index = 0;
        selectedInfoBall = 0;
        foreach (var item in ToogleImage)
        {
            FixIt(item, index);
            SizeIt(item, index);
            index++;
        }

        // The loop hides every description when no toggle is selected, so here the default ball at
        // index 0 is enlarged and shown.
        FixIt(ToogleImage[selectedInfoBall], selectedInfoBall);
        ProgressBarRect[selectedInfoBall].localScale = ClickSize;
        DescriptionImage[selectedInfoBall].SetActive(true);
        percentCalculateActive = true;
    }

    void LateUpdate()
    {
        PercentCalculate(percentCalculateActive);
        ProgressBarEvent(progressBarActive);
    }

    void PercentCalculate(bool active)
    {
        // Unlock thresholds are 10, 15, 20, 25 and 30 stars. Below its threshold a target is stars
        // divided by that threshold, so 6 stars gives 0.6, 0.4, 0.3, 0.24 and 0.2.
        if (!active) return;

        //---------------------1. Buton Reset  ---------------------//
        if (SceneScript.totalStarValue > 9)
        {
            Percent[0] = 1.0f;
            Off_Back[0].color = Off_Text[0].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            Off_Progress[0].color = new Color(Off_Progress[0].color.r, Off_Progress[0].color.g, Off_Progress[0].color.b, 0.0f);

        }
        else
            Percent[0] = SceneScript.totalStarValue * (1.0f / 10);

        //---------------------2. Buton Remote  ---------------------//
        if (SceneScript.totalStarValue > 14)
        {
            Percent[1] = 1.0f;
            Off_Back[1].color = Off_Text[1].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            Off_Progress[1].color = new Color(Off_Progress[1].color.r, Off_Progress[1].color.g, Off_Progress[1].color.b, 0.0f);

        }
        else
            Percent[1] = SceneScript.totalStarValue * (1.0f / 15);

        //-------------------------3. Buton Bomb  -------------------------//
        if (SceneScript.totalStarValue > 19)
        {
            Percent[2] = 1.0f;
            Off_Back[2].color = Off_Text[2].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            Off_Progress[2].color = new Color(Off_Progress[2].color.r, Off_Progress[2].color.g, Off_Progress[2].color.b, 0.0f);

        }
        else
            Percent[2] = SceneScript.totalStarValue * (1.0f / 20);

        //---------------------4.Buton Exterminator -----------------------//
        if (SceneScript.totalStarValue > 24)
        {
            // The 25-star ball writes slot 4 and the 30-star ball writes slot 3, so the lists are
            // ordered differently from these checks.
            Percent[4] = 1.0f;
            Off_Back[4].color = Off_Text[4].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            Off_Progress[4].color = new Color(Off_Progress[4].color.r, Off_Progress[4].color.g, Off_Progress[4].color.b, 0.0f);

        }
        else
            Percent[4] = SceneScript.totalStarValue * (1.0f / 25);

        //------------------5. Buton Vortex -----------------//
        if (SceneScript.totalStarValue > 29)
        {
            Percent[3] = 1.0f;
            Off_Back[3].color = Off_Text[3].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            Off_Progress[3].color = new Color(Off_Progress[3].color.r, Off_Progress[3].color.g, Off_Progress[3].color.b, 0.0f);

        }
        else
            Percent[3] = SceneScript.totalStarValue * (1.0f / 30);

        // Clearing the flag limits this to one pass, and zeroing the bars restarts the fill from
        // empty on every request.
        percentCalculateActive = false;
        foreach (var item in ProgressBarsImage)
        {
            item.fillAmount = 0.0f;
        }
        progressBarActive = true;
    }

    void ProgressBarEvent(bool active)
    {
        if (!active) return;
        int index = 0, filledCount = 0;
        foreach (var item in ProgressBarsImage)
        {
            // Adds 0.75 per second, so an empty bar takes about 1.33 seconds to fill; the last
            // step can pass the target by up to one frame's increment.
            if (item.fillAmount < Percent[index])
                item.fillAmount += Time.deltaTime * 0.75f;
            else
                filledCount++;
            index++;

        }
        // Stops only when five bars report reaching their targets, so five bars are expected, one
        // for each Percent slot.
        if (filledCount == 5)
            progressBarActive = false;
    }

    public void OnClick()
    {
        int index = 0;
        unselectedCount = 0;
        foreach (var item in ToogleImage)
        {
            FixIt(item, index);
            SizeIt(item, index);
            index++;
        }
        // When no toggle matched, the previous choice in selectedInfoBall is restored and the bars
        // are recomputed and animated again; a matched click only restyles and resizes.
        if (unselectedCount == 5)
        {
            FixIt(ToogleImage[selectedInfoBall], selectedInfoBall);
            ProgressBarRect[selectedInfoBall].localScale = ClickSize;
            DescriptionImage[selectedInfoBall].SetActive(true);
            percentCalculateActive = true;
        }
    }

    void FixIt(Image _image, int _select)
    {
        // A skill value of 1 means unlocked: the active sprite with hidden overlays. Any other
        // value gets the passive sprite with fully opaque overlays.
        if (SceneScript.Db_Game_Skil[_select] == 1)
        {
            _image.sprite = ActiveOnSprites[_select];
            Off_Back[_select].color = Off_Text[_select].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            Off_Progress[_select].canvasRenderer.SetAlpha(0.0f);
        }
        else
        {
            _image.sprite = PassiveOnSprites[_select];
            Off_Back[_select].color = Off_Text[_select].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            Off_Progress[_select].canvasRenderer.SetAlpha(1.0f);
        }
    }

    void SizeIt(Image _image, int _select)
    {
        // The toggle the event system has selected is enlarged, and its index becomes
        // selectedInfoBall.
        if (_image.gameObject == EventSystem.current.currentSelectedGameObject)
        {
            ProgressBarRect[_select].localScale = ClickSize;
            DescriptionImage[_select].SetActive(true);
            selectedInfoBall = _select;
        }
        else
        {
            ProgressBarRect[_select].localScale = DefaultSize;
            DescriptionImage[_select].SetActive(false);
            unselectedCount++;
        }
    }
}
