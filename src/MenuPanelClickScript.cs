using UnityEngine;

/// <summary>
/// On the root of each menu level preview: a tap moves to the left or right preview, or plays the centre one.
/// </summary>
public class MenuPanelClickScript : MonoBehaviour
{
    public void OnClick()
    {
        if (SceneScript.swipeEventActive)
            return;
        if (tag == "MenuLeft")
            SceneScript.MenuBack();
        else if (tag == "MenuTop")
            SceneScript.MenuPlay();
        else if (tag == "MenuRight")
            SceneScript.MenuForward();
    }
}
