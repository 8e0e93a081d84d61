/*
 * Three plain data holders, each filled only by its constructor: a cell id paired with a depth, a
 * cell id paired with a height, and a pair of cell ids.
 */
using UnityEngine;

namespace DungeonArchitect.Builders.Grid {
    public class StairAdjacencyQueueNode {
        public int cellId;
        public int depth;
        public StairAdjacencyQueueNode(int pCellId, int pDepth) {
            cellId = pCellId;
            depth = pDepth;
        }
    }

    public class CellHeightFrameInfo {
        public int CellId;
        public int CurrentHeight;
        public CellHeightFrameInfo(int pCellId, int pCurrentHeight) {
            CellId = pCellId;
            CurrentHeight = pCurrentHeight;
        }
    };



    /// <summary>
    /// Unlike the two classes above, this is a struct, so assignments copy both ids.
    /// </summary>
    public struct StairEdgeInfo {
        public int CellIdA;
        public int CellIdB;

        public StairEdgeInfo(int pCellIdA, int pCellIdB)
        {
            CellIdA = pCellIdA;
            CellIdB = pCellIdB;
        }
    };
}
