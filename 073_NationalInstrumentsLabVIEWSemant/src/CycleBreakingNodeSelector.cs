using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.LabVIEW;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A node selector that iterates over node list selecting all 
    /// the wire nodes that represent backedge wires and puts them 
    /// at the end of the list.
    /// </summary>
    [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRT007:InternalTypesAreInInternalNamespace", Justification=@"TODO")]
    internal class CycleBreakingNodeSelector : INodeSelector
    {
        /// <summary>
        /// Constructor for a cycle breaking node selector that selects wires marked as cycle back edges
        /// </summary>
        /// <param name="analyzer">The semantic analyzer doing the analysis</param>
        public CycleBreakingNodeSelector(SemanticAnalyzer analyzer)
        {
            // Select reads wire messages through this analyzer, so it has to be supplied up front.
            Verifier.VerifyArgumentIsNotNull(analyzer, @"analyzer"); 
            Analyzer = analyzer; 
        }
        /// <summary>
        /// The semantic analyzer
        /// </summary>
        SemanticAnalyzer Analyzer { get; set; } 
        /// <summary>
        /// Selects next node index for a list of nodes
        /// </summary>
        /// <param name="nodeList">List of nodes to select nodes from</param>
        /// <returns>Index of next node in the list to process</returns>
        public int Select(IList<Node> nodeList)
        {
            for (int i = 0; i < nodeList.Count; ++i)
            {
                Wire wire = nodeList[i] as Wire;
                if (wire != null)
                {
                    // Only wires flagged as cycle backedges during cycle marking are chosen, so
                    // loop-closing wires are taken before any other node in the list.
                    if (wire.GetSemanticUserMessages(Analyzer).IsThisMessageSet(WireSpecificUserMessages.CycleBackedge))
                    {
                        return i;
                    }
                }
            }                 
            // When no wire carries the backedge mark, the first node is selected, so the list is
            // consumed in its existing order.
            return 0;
        }
    }
}
