/*
 * Per-T static instance: SetUse stores it, use returns it, null until set.
 */
using UnityEngine;

public class Singleton<T>: MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    public void SetUse(T n)
    {
        _instance = n;
    }
    public static T use { get { return _instance; } }
}
