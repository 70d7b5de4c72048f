// Stand-in for the A* Pathfinding Project's AstarPath as this project's modified copy uses it (plain .NET grid).
using System;
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    public NavGraph[] graphs = new NavGraph[] { new GridGraph() };

    private GridGraph Grid
    {
        get
        {
            GridGraph grid = graphs[0] as GridGraph;
            if (grid.nodes == null)
            {
                grid.Scan();
            }
            return grid;
        }
    }

    void Awake()
    {
        active = this;
        GridGraph grid = graphs[0] as GridGraph;
        if (grid != null)
        {
            grid.center = transform.position;
        }
        Scan();
    }

    void OnDestroy()
    {
        if (active == this)
        {
            active = null;
        }
    }

    public void Scan()
    {
        foreach (NavGraph graph in graphs)
        {
            graph.Scan();
        }
    }

    public void ReSetMapNode()
    {
        foreach (NavGraph graph in graphs)
        {
            graph.FloodFill();
        }
    }

    public bool IsPosCanReach(Vector3 pos)
    {
        GridNode node = Grid.NodeAt(pos, false);
        return node != null && node.Walkable;
    }

    public uint GetPosArea(Vector3 pos)
    {
        GridNode node = Grid.NearestWalkable(pos);
        return node == null ? 0u : node.Area;
    }

    public float GetYValueByPosXZ(Vector3 pos)
    {
        GridNode node = Grid.NodeAt(pos, true);
        return node == null ? 0f : node.position.y * 0.001f;
    }
}
