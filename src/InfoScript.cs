using UnityEngine;

public class InfoScript : MonoBehaviour
{
    /// <summary>
    /// False while the ball info panel is open, so SceneScript's menu swipes stop.
    /// </summary>
    public static bool SceneSwipeTouchActive = true;
    public GameObject InfoPanel;
    public void InfoButtonClick()
    {
        InfoPanel.SetActive(!InfoPanel.activeSelf);
        SceneSwipeTouchActive = !InfoPanel.activeSelf;
    }
}
