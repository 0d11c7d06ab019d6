/*
 * Shows one row of the save list for the current location. Its status depends on whether the slot
 * file exists in persistentDataPath: if so it enables load and the editable name, and if not it
 * shows a grayed placeholder. BTsave resets the object counter p to 1 and has Gameplay write
 * objects back through SaveParam; only when at least one object was written does it store the
 * typed name, write the slot file and show the saved icon. BTload reads the slot, hands it to
 * Gameplay and closes the tab.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SavesSlot : MonoBehaviour
{
    public TMP_InputField titleText;
    public TextMeshProUGUI holderText;
    public GameObject saveBT, loadBT, grayBT, savedIcon;
    SavesSlot slotS;
    Gameplay game;
    TabSaves tabSavesS;
    public int slot,p;
    int loc; //loc - уровень сохранения

    public void Init(Gameplay g, TabSaves s,int n)
    {
        game = g;
        tabSavesS = s;
        slot = n;
        slotS = gameObject.GetComponent<SavesSlot>();
        // Rows stack 80 units apart from 0, so slot 1 is at y 0 and slot 3 at -160.
        gameObject.transform.localPosition = new Vector3(0, -1 * (slot - 1) * 80, 0);
        // SaveParam keys use the location captured here, while the file path and the name key read
        // Main.location at call time.
        loc = Main.location;
        SetStatus(false);
    }

    public void RefreshData()
    {
        savedIcon.SetActive(false);
        saveBT.SetActive(true);
    }

    public void SetStatus(bool n)
    {
        // n is true when the slot file existed before this save, and in that case the placeholder
        // text is left as it was.
        if (File.Exists(Application.persistentDataPath + "/saveSlot" + Main.location + "slot" + slot + ".deq"))
        {
            loadBT.SetActive(true);
            grayBT.SetActive(false);
            titleText.text = Singleton<Saves>.use.saveS("level"+Main.location + "slot" + slot + "name");
            titleText.interactable = true;
            if(n == false)
            {
                holderText.text = Singleton<TorvotoTranslate>.use.gMain(107);
            }
        }
        else
        {
            loadBT.SetActive(false);
            grayBT.SetActive(true);
            titleText.text = "";
            titleText.interactable = false;
            holderText.text = Singleton<TorvotoTranslate>.use.gMain(108);
        }
    }


    void SaveSlot(bool n)
    {
        Singleton<SavesToSlot>.use.SaveSlotData(slot);
        SetStatus(n);
    }

    /// <summary>
    /// Each saved object gets type, posX, posY and posZ keys under obj{p}, with p counting from 1
    /// per save.
    /// </summary>
    public void SaveParam(string n, Vector3 v3)
    {
        Singleton<SavesToSlot>.use.AddDataString("level" + loc + "slot" + slot + "obj" + p + "type", n);
        Singleton<SavesToSlot>.use.AddDataFloat("level" + loc + "slot" + slot + "obj" + p + "posX", v3.x);
        Singleton<SavesToSlot>.use.AddDataFloat("level" + loc + "slot" + slot + "obj" + p + "posY", v3.y);
        Singleton<SavesToSlot>.use.AddDataFloat("level" + loc + "slot" + slot + "obj" + p + "posZ", v3.z);
        p++;
        // After the first object p is 2 and "last" is added; later objects update it with keep, so
        // it ends one past the last index, e.g. three objects leave last = 4.
        if (p == 2)
        {
            Singleton<SavesToSlot>.use.AddDataInt("level" + loc + "slot" + slot + "last", p);
        }
        else
        {
            Singleton<SavesToSlot>.use.keep("level" + loc + "slot" + slot + "last", p);
        }
    }

    public void BTsave()
    {
        p = 1;
        game.SaveToSlot(slotS);
        // p above 1 means Gameplay saved at least one object.
        if (p > 1)
        {
            Singleton<Saves>.use.keepS("level"+Main.location + "slot" + this.slot + "name", titleText.text);
            string h = Application.persistentDataPath + "/saveSlot" + Main.location + "slot" + slot + ".deq";
            SaveSlot(File.Exists(h));
            savedIcon.SetActive(true);
            saveBT.SetActive(false);
            Singleton<Sounds>.use.So("moroz_click_zvuk");
        }
    }

    public void BTload()
    {
        Singleton<SavesToSlot>.use.LoadSlotData(slot);
        game.LoadSlot(slot);
        tabSavesS.BTclose();
    }
}
