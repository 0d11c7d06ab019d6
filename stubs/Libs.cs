// Stand-in for NaughtyAttributes, Facepunch Steamworks' client and cloud files and the lightning-bolt asset (not the real things).
using System.IO;
using UnityEngine;

namespace NaughtyAttributes
{
    public class ButtonAttribute : System.Attribute
    {
        public ButtonAttribute(string text = null) { }
    }

    public class ReadOnlyAttribute : System.Attribute { }
}

namespace Steamworks
{
    // The client starts, as when the game is launched from Steam.
    public static class SteamClient
    {
        public static void Init(uint appid) { }
    }

    // Cloud files kept in the folder "steam" under Application.persistentDataPath.
    public static class SteamRemoteStorage
    {
        static string PathOf(string filename) => Path.Combine(Application.persistentDataPath, "steam", filename);

        public static bool FileWrite(string filename, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(filename)));
            File.WriteAllBytes(PathOf(filename), data);
            return true;
        }

        public static byte[] FileRead(string filename) => File.Exists(PathOf(filename)) ? File.ReadAllBytes(PathOf(filename)) : null;
    }
}

// Draws a bolt between two points in the game; here it draws nothing.
public class LightningBoltScript : MonoBehaviour
{
    public Vector3 StartPosition, EndPosition;
    public void Init() { }
}
