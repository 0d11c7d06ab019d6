/*
 * A map ship that, once SetUp is called, lifts 7 to 10 units above its resting point and falls
 * back at 1.5 units per second through a per-frame ManagerFunctions callback. ShipMap polls isUp
 * to learn when every ship has landed.
 */
using UnityEngine;

public class MapShipUnit : MonoBehaviour
{
    [HideInInspector]
    public Vector3 posEnd;
    [HideInInspector]
    public bool isUp;
    private void Awake()
    {
        // The scene position is taken as the landing point before SetUp lifts the ship.
        posEnd = this.gameObject.transform.position;
    }
    public void SetUp()
    {
        Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(Go));
        this.gameObject.transform.position += Vector3.up * (7 + 3 * Random.value);
        isUp = true;
    }
    void Go()
    {
        this.gameObject.transform.position -= Time.deltaTime*1.5f * Vector3.up;
        if(this.gameObject.transform.position.y < posEnd.y)
        {
            isUp = false;
            // The landing point becomes wherever the ship stopped, slightly below the previous one
            // because of the last frame's step.
            posEnd = this.gameObject.transform.position;
            Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(Go));
        }
    }
}
