/*
 * Copies a grid graph's width, first node position and per-node walkability into plain fields,
 * leaving them unset for any other graph type.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/// <summary>
/// AstarのNavGraph情報をクライアント用に調整したもの
/// </summary> 
public class MapNodeReachInfo
{  
    public int MapWidth; //Graphの横幅    
    public Vector3 FirstNodePos; //先頭のNodeのworldPosition
    public List<int> NodeList; //GraphのNodeIsTraversableの配列
    public GridGraph MapGridGraph; 

    public MapNodeReachInfo(NavGraph ng){        
        if(ng is GridGraph){
            MapGridGraph = ng as GridGraph;
            MapWidth = MapGridGraph.Width;
            Int3 nodePos = MapGridGraph.nodes[0].position;
            // Int3 positions are integer thousandths of a world unit, so 1500 becomes 1.5f.
            FirstNodePos = new Vector3(nodePos.x * 0.001f, nodePos.y * 0.001f, nodePos.z * 0.001f);
            
            NodeList = new List<int>();
            for (int i = 0; i < MapGridGraph.nodes.Length;i++){
                // Walkable nodes are stored as 1 and others as 0, in the graph's node order.
                NodeList.Add(MapGridGraph.nodes[i].Walkable ? 1 : 0);
            }                        
        }else{
            // Only logs here, so MapWidth, FirstNodePos, NodeList and MapGridGraph keep their
            // defaults.
            Debug.Log("GridGraph=null  error");
        }        
    }
}
