using UnityEngine;

/// <summary>
/// use returns whatever SetUse last stored, and null before the first call.
/// </summary>
public class Singleton<T>: UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
{
    private static T _instance;
    public void SetUse(T n)
    {
        Singleton<T>._instance = n;
    }
    public static T use { get { return Singleton<T>._instance; } }
}
