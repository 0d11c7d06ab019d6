/*
 * Persists game state with BinaryFormatter. SaveBase mirrors the main Saves store, SaveBaseSlot
 * holds the values of a SavesToSlot slot, and SaveBaseSlotKeys holds one of that slot's three key
 * lists. The static SaveSystem methods build these snapshots from the live objects, write them
 * under Application.persistentDataPath and read them back. Every load goes through SaveTypeBinder,
 * so deserialization binds only to the types it lists. The main save is also copied to
 * SteamRemoteStorage when Singleton<SteamF>.use.isLife is true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

[System.Serializable]
public class SaveBase
{
    public Dictionary<string, int> intData = new Dictionary<string, int>();
    public Dictionary<string, float> floatData = new Dictionary<string, float>();
    public Dictionary<string, string> stringData = new Dictionary<string, string>();

    /// <summary>
    /// Only keys named in the key lists are copied, so a value that is in a dictionary but missing
    /// from its list is left out. A listed key that is missing from the matching dictionary makes
    /// the indexer throw KeyNotFoundException.
    /// </summary>
    public SaveBase(Saves saves)
    {
        foreach (string key in saves.intKeys)
        {
            intData[key] = saves.intData[key];
        }
        foreach (string key in saves.floatKeys)
        {
            floatData[key] = saves.floatData[key];
        }
        foreach (string key in saves.stringKeys)
        {
            stringData[key] = saves.stringData[key];
        }    
    }
}

[System.Serializable]
public class SaveBaseSlot
{
    public Dictionary<string, int> intData = new Dictionary<string, int>();
    public Dictionary<string, float> floatData = new Dictionary<string, float>();
    public Dictionary<string, string> stringData = new Dictionary<string, string>();

    /// <summary>
    /// Same copy as SaveBase, taken from a SavesToSlot: values follow the slot's three key lists,
    /// and a listed key absent from its dictionary throws KeyNotFoundException.
    /// </summary>
    public SaveBaseSlot(SavesToSlot saves)
    {
        foreach (string key in saves.intKeys)
        {
            intData[key] = saves.intData[key];
        }
        foreach (string key in saves.floatKeys)
        {
            floatData[key] = saves.floatData[key];
        }
        foreach (string key in saves.stringKeys)
        {
            stringData[key] = saves.stringData[key];
        }
    }
}

[System.Serializable]
public class SaveBaseSlotKeys
{
    private int i;
    public List<string> intKeys = new List<string>();
    public List<string> floatKeys = new List<string>();
    public List<string> stringKeys = new List<string>();

    /// <summary>
    /// n picks the one list to fill: 1 copies intKeys, 2 copies floatKeys and 3 copies stringKeys.
    /// Any other value leaves all three lists empty, so each keys file carries a single list.
    /// </summary>
    public SaveBaseSlotKeys(SavesToSlot saves, int n)
    {
        if (n == 1)
        {
            for(i=0; i < saves.intKeys.Count; i++)
            {
                intKeys.Add(saves.intKeys[i]);
            }
        }
        if (n == 2)
        {
            for (i = 0; i < saves.floatKeys.Count; i++)
            {
                floatKeys.Add(saves.floatKeys[i]);
            }
        }
        if (n == 3)
        {
            for (i = 0; i < saves.stringKeys.Count; i++)
            {
                stringKeys.Add(saves.stringKeys[i]);
            }
        }
    }
}

sealed class SaveTypeBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        // Tries the assembly-qualified name first, then the bare type name, so a type can still
        // resolve when the recorded assembly name does not.
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type == null)
        {
            type = Type.GetType(typeName);
        }
        if (!IsAllowed(type))
        {
            throw new SerializationException("Type not allowed in save data: " + typeName);
        }
        return type;
    }

    /// <summary>
    /// Recursive check. Arrays defer to their element type, and primitives, string and the three
    /// save classes pass. Generic types pass only when their definition is Dictionary&lt;,&gt;,
    /// List&lt;&gt; or KeyValuePair&lt;,&gt;, or they are an EqualityComparer type in
    /// System.Collections.Generic, and every type argument also passes. Example:
    /// Dictionary&lt;string, float&gt; passes because string and float pass, while
    /// List&lt;object&gt; fails on object.
    /// </summary>
    static bool IsAllowed(Type type)
    {
        if (type == null) return false;
        if (type.IsArray) return IsAllowed(type.GetElementType());
        if (type.IsPrimitive || type == typeof(string)) return true;
        if (type == typeof(SaveBase) || type == typeof(SaveBaseSlot) || type == typeof(SaveBaseSlotKeys)) return true;

        bool known = type.Namespace == "System.Collections.Generic" && type.Name.Contains("EqualityComparer");
        if (type.IsGenericType)
        {
            Type definition = type.GetGenericTypeDefinition();
            known = known || definition == typeof(Dictionary<,>) || definition == typeof(List<>) || definition == typeof(KeyValuePair<,>);
            if (!known) return false;
            foreach (Type argument in type.GetGenericArguments())
            {
                if (!IsAllowed(argument)) return false;
            }
        }
        return known;
    }
}

public static class SaveSystem
{
    public static void SaveDataSlot(SavesToSlot saves, int n)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // FileMode.Create replaces any earlier file. The name is "/saveSlot" + Main.location +
        // "slot" + n + ".deq", so slot 2 ends in "slot2.deq".
        FileStream stream = new FileStream(Application.persistentDataPath + "/saveSlot" + Main.location + "slot" + n + ".deq", FileMode.Create);

        SaveBaseSlot data = new SaveBaseSlot(saves);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static void SaveSlotKeys(SavesToSlot saves, int n, int t)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // t goes into both the file name and the SaveBaseSlotKeys selector, so slot 2 produces
        // three files ending in slot2type1.deq, slot2type2.deq and slot2type3.deq.
        FileStream stream = new FileStream(Application.persistentDataPath + "/saveSlotKeys" + Main.location + "slot" + n + "type" + t + ".deq", FileMode.Create);
        SaveBaseSlotKeys data = new SaveBaseSlotKeys(saves, t);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static SaveBaseSlot LoadDataSlot(int n)
    {
        // Must build the same name as SaveDataSlot. Returns null and logs when the file is absent,
        // and the as cast also yields null if the stream holds a different allowed type.
        string path = Application.persistentDataPath + "/saveSlot" + Main.location + "slot"+ n + ".deq";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveTypeBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            SaveBaseSlot data = formatter.Deserialize(stream) as SaveBaseSlot;


            return data;
        }
        else
        {
            Debug.Log("NOT EXIST");
            return null;
        }
    }

    public static SaveBaseSlotKeys LoadDataSlotKeys(int n, int t)
    {
        // The path matches SaveSlotKeys for the same n and t; a missing file gives null.
        string path = Application.persistentDataPath + "/saveSlotKeys" + Main.location + "slot" + n + "type" + t + ".deq";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveTypeBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            SaveBaseSlotKeys data = formatter.Deserialize(stream) as SaveBaseSlotKeys;


            return data;
        }
        else
        {
            Debug.Log("NOT EXIST");
            return null;
        }
    }

    public static void SaveData(Saves saves)
    {
        BinaryFormatter formatter = new BinaryFormatter();

        string path = Application.persistentDataPath + Main.mainSavePath;
        FileStream stream = new FileStream(path, FileMode.Create);

        SaveBase data = new SaveBase(saves);

        formatter.Serialize(stream, data);
        stream.Close();

        // The stream is closed first so that the bytes read back from path are the complete
        // serialized file, which is then uploaded as playerData.deq.
        if (Singleton<SteamF>.use.isLife)
        {
            Steamworks.SteamRemoteStorage.FileWrite("playerData.deq", File.ReadAllBytes(path));
        }

    }

    public static SaveBase LoadDataCloud()
    {
        // Returns null when isLife is false or FileRead returns null; otherwise deserializes the
        // remote playerData.deq through SaveTypeBinder.
        if (Singleton<SteamF>.use.isLife)
        {
            byte[] fileContents = Steamworks.SteamRemoteStorage.FileRead("playerData.deq");

            if (fileContents != null)
            {
                Stream strmFile = new MemoryStream(fileContents);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new SaveTypeBinder();

                SaveBase data = formatter.Deserialize(strmFile) as SaveBase;
                strmFile.Close();

                return data;
            }
        }
        return null;
    }

    public static SaveBase LoadData()
    {
        
        // Reads the local copy from the same path that SaveData writes.
        string path = Application.persistentDataPath + Main.mainSavePath;
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveTypeBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            SaveBase data = formatter.Deserialize(stream) as SaveBase;


            return data;
        }
        else
        {
            Debug.Log("NOT EXIST");
            return null;
        }
    }

}
