/*
 * Shows the first-play tutorial descriptions one at a time and records each one as seen in
 * PlayerPrefs, under a key for its slot. LoadDataBase copies the stored flags into
 * Db_Description_Seen, which ShowDescription reads. StartState picks a level's first description,
 * and the Trigger methods hide one, with Trigger_1 leading on to slot 2. ResetDataBase zeroes the
 * keys and reloads them, and ControlDatabase turns the component off once every slot in
 * ShownDescriptions is seen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The first-play tutorial: a description a slot (0-11), each shown once, its seen flag kept in PlayerPrefs.
/// GameDescriptionChildScript hands in slots 1, 2 and 6 from the levels that show them.
/// </summary>
public class GameDescriptionScript : MonoBehaviour
{
    public List<GameObject> DescriptionObjects;
    public List<Image> DescriptionObjectsImage;

    private string[] Description_Seen = {"DescriptionSeen_1","DescriptionSeen_2","DescriptionSeen_3","DescriptionSeen_4","DescriptionSeen_5","DescriptionSeen_6","DescriptionSeen_7","DescriptionSeen_8","DescriptionSeen_9","DescriptionSeen_10","DescriptionSeen_11","DescriptionSeen_12"};
    /// <summary>
    /// Cached seen flags, 1 for seen and 0 for not; until LoadDataBase runs, every slot reads as
    /// unseen.
    /// </summary>
    private int[] Db_Description_Seen = new int[12];
    // The descriptions the game shows; once all are seen the tutorial turns itself off.
    private int[] ShownDescriptions = { 0, 1, 2, 3, 5, 6 };

    public void ResetDataBase()
    {
        for (int counter = 0; counter < 12; counter++)
            PlayerPrefs.SetInt(Description_Seen[counter], 0);
        PlayerPrefs.Save();
        LoadDataBase();
    }
    public void LoadDataBase()
    {
        for (int counter = 0; counter < 12; counter++)
            Db_Description_Seen[counter] = PlayerPrefs.GetInt(Description_Seen[counter], 0);
    }
    public void ControlDatabase()
    {
        // Returns at the first unseen slot of ShownDescriptions; slots 4 and 7 to 11 are not
        // checked.
        foreach (int number in ShownDescriptions)
            if (Db_Description_Seen[number] == 0)
                return;
        HideDescriptions();
        enabled = false;
    }
    // Called 0.5 s after a level loads: the level's first description.
    public void StartState(int sceneNumber)
    {
        // Clears any leftover description first, because ShowDescription refuses while another one
        // is showing.
        HideDescriptions();
        if (sceneNumber == 0)
            ShowDescription(0);
        else if (sceneNumber == 1)
            ShowDescription(1);
        else if (sceneNumber == 4)
            ShowDescription(6);
    }
    public void ShowDescription(int number)
    {
        if (Db_Description_Seen[number] == 1 || DescriptionObjects[number] == null)
            return;
        // One at a time: while any slot shows, the request is dropped rather than queued, and the
        // slot stays unseen.
        for (int counter = 0; counter < 12; counter++)
            if (IsShowing(counter))
                return;
        DescriptionObjects[number].SetActive(true);
        DescriptionObjectsImage[number].canvasRenderer.SetAlpha(1f);
        // A slot is marked seen when it is shown, not when it is dismissed.
        Db_Description_Seen[number] = 1;
        PlayerPrefs.SetInt(Description_Seen[number], 1);
        PlayerPrefs.Save();
    }
    bool IsShowing(int number)
    {
        return DescriptionObjects[number] != null && DescriptionObjects[number].activeSelf;
    }
    bool HideDescription(int number)
    {
        if (!IsShowing(number))
            return false;
        DescriptionObjects[number].SetActive(false);
        return true;
    }
    void HideDescriptions()
    {
        for (int counter = 0; counter < 12; counter++)
            HideDescription(counter);
    }
    // Each action hides the description that asks for it; after 1 comes 2, the second step of level 1.
    public void Trigger_0()
    {
        HideDescription(0);
    }
    public void Trigger_1()
    {
        // Slot 2 follows only if slot 1 was really showing; hiding slot 1 first lets
        // ShowDescription pass its check.
        if (HideDescription(1))
            ShowDescription(2);
    }
    public void Trigger_2()
    {
        HideDescription(2);
    }
    public void Trigger_3()
    {
        HideDescription(3);
    }
    public void Trigger_4()
    {
        HideDescription(4);
    }
    public void Trigger_5()
    {
        HideDescription(5);
    }
    public void Trigger_6()
    {
        HideDescription(6);
    }
    public void Trigger_7()
    {
        HideDescription(7);
    }
    public void Trigger_8()
    {
        HideDescription(8);
    }
    public void Trigger_9()
    {
        HideDescription(9);
    }
    public void Trigger_10()
    {
        HideDescription(10);
    }
    public void Trigger_11()
    {
        HideDescription(11);
    }
}
