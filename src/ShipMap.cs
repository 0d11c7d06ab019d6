/*
 * Runs the map's ship arrival. With n true, every ship is lifted and Go polls each frame until
 * none is still up; it then removes itself, spawns the boss and registers Map's handlers. With n
 * false, the ships are set at their resting points at once.
 */
using UnityEngine;
public class ShipMap : MonoBehaviour
{
    public Boss bossS;
    Map mapS;

    public MapShipUnit[] ships;
    public void SetGo(bool n, Map m)
    {
        mapS = m;
        if (n)
        {
            foreach (MapShipUnit unit in ships)
                unit.SetUp();
            Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(Go));
        }else
        {
            foreach (MapShipUnit unit in ships)
                unit.gameObject.transform.position = unit.posEnd;
        }
    }
    void Go()
    {
        // Any ship still falling ends this frame's check early.
        foreach (MapShipUnit unit in ships)
            if (unit.isUp)
                return;
        Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(Go));
        bossS.Spawn();
        mapS.InitFunctions();
    }
}
