/*
 * Save slot panel in the Game scene. Init creates seven SavesSlot prefabs numbered 1 to 7 and
 * starts hidden. Opening the panel refreshes every slot and shows the save tutorial once. Closing
 * it writes each slot's title to the save under the current location, and RemoveSlots deletes the
 * slot files from persistent storage. A right click closes the panel through the game's panel
 * manager.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
public class TabSaves : MonoBehaviour
{
    public TextMeshProUGUI titleText;
    /// <summary>
    /// Slot number i sits at index i - 1.
    /// </summary>
    List<SavesSlot> slot = new List<SavesSlot>();
    GameObject ns;
    Gameplay game;
    int i;
    const int nOfslots = 7;
    public void Init(Gameplay g)
    {
        game = g;
        // The panel is placed 30 units down in its parent's local space.
        this.gameObject.transform.localPosition = new Vector3(0, -30, 0);
        titleText.text = Singleton<TorvotoTranslate>.use.gMain(9);
        for (i = 1; i <= nOfslots; i++)
        {
            ns = Instantiate(Resources.Load("Prefabs/UI/SavesSlot"), this.gameObject.transform) as GameObject;
            slot.Add(ns.GetComponent<SavesSlot>());
            ns.GetComponent<SavesSlot>().Init(g, this, i);
        }
        SetMode(false);
    }
    public void BTclose()
    {
        game.panelS.CloseAnyTab();
        SetMode(false);
    }
    void SaveSlotNames()
    {
        for (i = 1; i <= nOfslots; i++)
        {
            // Names are keyed by location and slot; level 2, slot 3 uses "level2slot3name".
            Singleton<Saves>.use.keepS("level" + Main.location + "slot" + i + "name", slot[i - 1].titleText.text);
        }
    }
    public void RemoveSlots()
    {
        string path;
        for (i = 1; i <= nOfslots; i++)
        {
            // Files are named by location and slot; location 2, slot 3 gives saveSlot2slot3.deq in
            // the persistent data folder.
            path = Application.persistentDataPath + "/saveSlot" + Main.location+"slot" + i + ".deq";
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            // Each slot is marked empty whether or not a file was there.
            slot[i - 1].SetStatus(false);
        }
    }
    public void SetMode(bool n)
    {
        if (n)
        {
            // A tutoSave of 1 shows the save tutorial once, then stores 2.
            if (Singleton<Saves>.use.save("tutoSave") == 1)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/Tutorial/TutorialObj")) as GameObject;
                ns.GetComponent<TutorialObj>().Init(game, "save");
                Singleton<Saves>.use.keep("tutoSave", 2);
            }
            for (i = 1; i <= nOfslots; i++)
            {
                slot[i - 1].RefreshData();
            }
        }
        else
        {
            // Every close writes the slot names. Init ends with SetMode(false), so the names are
            // written as soon as the panel is built.
            SaveSlotNames();
        }
        this.gameObject.SetActive(n);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            // A right click calls CloseAnyTab first, then SetMode(false) hides the panel and saves
            // the names.
            BTclose();
        }
    }
}
