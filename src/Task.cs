/*
 * ScriptableObject holding one task's type, target, id and isLife flag as plain data.
 */
using UnityEngine;


public class Task : ScriptableObject
{
    public string type;
    public int target;
    public int id;

    public bool isLife;

}
