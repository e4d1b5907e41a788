/*
 * Chooses the next node from a list, favouring nodes of the clump it last picked and otherwise
 * moving to the lowest clump id present, so nodes are taken one clump at a time across calls.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.Compiler
{
    public class ClumpedNodeSelector : INodeSelector
    {
        /// <summary>
        /// Initializes a new instance of the NationalInstruments.LabVIEW.Compiler.ClumpedNodeSelector class.
        /// </summary>
        public ClumpedNodeSelector()
        {
            CurrentClumpId = 0;
        }

        internal int CurrentClumpId { get; set; }
        public int Select(IList<Node> nodeList)
        {
            if (nodeList.Count <= 0)
            {
                // An empty list yields -1 and leaves CurrentClumpId unchanged.
                return -1;
            }

            int smallestClumpId = int.MaxValue;
            // Scans from the end so the last node matching the current clump wins. The same pass
            // records the smallest clump id in case none match.
            for (int i = nodeList.Count - 1; i >= 0; i--)
            {
                int nodeClumpId = nodeList[i].ClumpId;
                if (nodeClumpId == CurrentClumpId)
                {
                    return i;
                }
                else if (nodeClumpId < smallestClumpId)
                {
                    smallestClumpId = nodeClumpId;
                }
            }

            // The current clump switches to that smallest id and persists for later calls, and the
            // second scan returns its last occurrence. For example, ids [3, 1, 1] with current 0
            // set current to 1 and return index 2.
            CurrentClumpId = smallestClumpId;
            for (int i = nodeList.Count - 1; i >= 0; i--)
            {
                if (nodeList[i].ClumpId == CurrentClumpId)
                {
                    return i;
                }
            }

            throw new InvalidOperationException("This code can never reach here");
        }
    }
}
