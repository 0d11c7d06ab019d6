/*
 * Loads the current location's tasks and rewards from XML text assets in Resources into parallel
 * type and amount lists. Task index 0 is a placeholder added before the file entries, so file
 * tasks start at index 1 and numberOf equals the number read. Reward lists have no placeholder, so
 * reward i is the i-th entry in the rewards file. Calling Init twice appends to the existing
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class TasksData : MonoBehaviour
{
    XmlDocument xmldoc;
    TextAsset textAsset;


    public List<string> taskType = new List<string>();
    public List<int> taskData = new List<int>();

    public List<string> taskRewardType = new List<string>();
    public List<int> taskRewardData = new List<int>();

    public LinkTranslateTask linkTaskS;
    public int numberOf;

    public void Init()
    {
        // The placeholder shifts file tasks to start at index 1.
        AddTask("test", 0);




        linkTaskS = ScriptableObject.CreateInstance<LinkTranslateTask>();
        linkTaskS.Init();

        textAsset = (TextAsset)Resources.Load("Main/Tasks/location" + Main.location);
        xmldoc = new XmlDocument();
        // Setting the resolver to null stops external entities or DTDs from being fetched during
        // parsing.
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(textAsset.text);
        int count = xmldoc.DocumentElement.GetElementsByTagName("tasks").Count;
        for (int i = 0; i < count; i++)
        {
            // Each element needs type and amount children. A missing child gives a null node and
            // an exception, and a non-integer amount makes int.Parse throw.
            string type = xmldoc.DocumentElement.GetElementsByTagName("tasks")[i].SelectSingleNode("type").InnerText;
            int amount = toParse(xmldoc.DocumentElement.GetElementsByTagName("tasks")[i].SelectSingleNode("amount").InnerText);

            AddTask(type, amount);
        }



        textAsset = (TextAsset)Resources.Load("Main/Tasks/rewards" + Main.location);
        xmldoc = new XmlDocument();
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(textAsset.text);
        count = xmldoc.DocumentElement.GetElementsByTagName("reward").Count;
        for (int i = 0; i < count; i++)
        {
            string type = xmldoc.DocumentElement.GetElementsByTagName("reward")[i].SelectSingleNode("type").InnerText;
            int amount = toParse(xmldoc.DocumentElement.GetElementsByTagName("reward")[i].SelectSingleNode("amount").InnerText);


            AddReward(type, amount);
        }



        // Subtracting the placeholder leaves the count of tasks read from the file.
        numberOf = taskType.Count - 1;
    }



    void AddTestRewards()
    {
        AddReward("TEST", 0);
        AddReward("TEST", 0);
        AddReward("TEST", 0);
        AddReward("TEST", 0);
        AddReward("TEST", 0);
    }
    void AddTask(string n, int d)
    {
        taskType.Add(n);
        taskData.Add(d);
    }
    void AddReward(string n, int d)
    {
        taskRewardType.Add(n);
        taskRewardData.Add(d);
    }

    int toParse(string _s)
    {
        return int.Parse(_s);
    }
}
