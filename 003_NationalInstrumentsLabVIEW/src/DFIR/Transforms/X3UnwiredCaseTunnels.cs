/*
 * For VIs whose name ends in ".ev3p", walks all structures depth-first and, in every case
 * structure, wires each output tunnel's unconnected inner terminal to a new constant holding its
 * data type's default value.
 */
using System;
namespace NationalInstruments.LabVIEW.DFIR.Transforms
{
    /// <summary>
    /// Wires unwired output tunnels of case structures to constants with the default value.
    /// </summary>
    public class X3UnwiredCaseTunnels : IDFIRTransform
    {
        #region IDFIRTransform Members
        /// <summary>
        /// Executes the transform
        /// </summary>
        /// <param name="dfirVI">the dfir representation of this VI</param>        
        public void Execute(VirtualInstrument dfirVI)
        {
            if (dfirVI.Name.EndsWith(".ev3p", StringComparison.Ordinal))
            {
                CheckForUnwiredCaseTunnels(dfirVI);
            }
        }
        #endregion
        
        /// <summary>
        /// Nested structures are visited before the enclosing one is examined; the constants added
        /// afterwards are not structures, so they never change the walk.
        /// </summary>
        private void CheckForUnwiredCaseTunnels(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                foreach (Node node in diagram.Nodes)
                {
                    Structure subStructure = node as Structure;
                    if (subStructure != null)
                    {
                        CheckForUnwiredCaseTunnels(subStructure);
                    }
                }
            }
            if (structure is CaseStructure)
            {
                foreach (Tunnel tunnel in structure.Tunnels)
                {
                    if (tunnel.Direction == Direction.Output)
                    {
                        foreach (Diagram diagram in structure.Diagrams)
                        {
                            // Each case diagram is checked on its own, so a tunnel wired in some
                            // cases gets a default constant only in the cases that leave it
                            // unconnected.
                            Terminal tunnelInnerTerminal = tunnel.GetTerminalOn(diagram, 0);
                            if (!tunnelInnerTerminal.IsConnected)
                            {
                                Constant.Create(diagram, tunnelInnerTerminal.DataType.CreateDefaultValue()).OutputTerminal.WireTo(tunnelInnerTerminal);
                            }
                        }
                    }
                }
            }
        }
    }
}
