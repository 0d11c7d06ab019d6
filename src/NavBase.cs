/*
 * Bakes the NavMeshSurface on this object and then hides its child named "[OBJ]".
 */
using UnityEngine;
using UnityEngine.AI;

public class NavBase : MonoBehaviour
{

    public void CreateNav()
    {
        gameObject.GetComponent<NavMeshSurface>().BuildNavMesh();
        gameObject.transform.Find("[OBJ]").gameObject.SetActive(false);
    }
}
