using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
    ///  Enum to say which bin each attribute should belong to in an intrinsic node or typed source node.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")] 
    internal enum AttributeBin
    {
        /// <summary>
        /// Identifies that an attribute should be stored in an intrinsic node or typed source node (prim props).
        /// </summary>
        NodeBin,

        /// <summary>
        /// Identifies that an attribute should be stored in an intrinsic node inside a typed source subnode or prim subnode.
        /// </summary>
        TerminalBin,

        /// <summary>
        /// Identifies that an attribute should be stored on an intrinsic node's DataItem.
        /// </summary>
        DataItemBin
    } 
}
