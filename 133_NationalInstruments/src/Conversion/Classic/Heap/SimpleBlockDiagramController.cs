/*
 * Empty BlockDiagramController subclass shared by many classic controller class IDs, so each such
 * heap object gets the base controller's members and behavior with nothing added.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Each ClassID attribute attaches one more classic class ID to this type. Adding an ID here
    /// gives it no members of its own; an ID whose heap data needs extra tagged properties gets
    /// them only through a separate subclass, as with PythonNodeArgument.
    /// </summary>
    [ClassID(ClassID.GrowArrayController)]
    [ClassID(ClassID.ArrayDeleterController)]
    [ClassID(ClassID.ArrayInserterController)]
    [ClassID(ClassID.ArrayIndexerController)]
    [ClassID(ClassID.CompoundArithmeticController)]
    [ClassID(ClassID.ArrayInitializerController)]
    [ClassID(ClassID.DemuxController)]
    [ClassID(ClassID.ParForWorkers)]
    [ClassID(ClassID.ClusterArrayBuilderController)]
    [ClassID(ClassID.CodeInterfaceArgument)]
    [ClassID(ClassID.PrintfArg)]
    [ClassID(ClassID.ScanfArg)]
    [ClassID(ClassID.EventTimeOut)]
    [ClassID(ClassID.ExternalFunctionArgument)]
    [ClassID(ClassID.BuildMapDCO)]
    [ClassID(ClassID.BuildSetDCO)]
    [ClassID(ClassID.MuxDCO)]
    [ClassID(ClassID.ConcatDCO)]
    [ClassID(ClassID.InterleaveDCO)]
    [ClassID(ClassID.DecimateController)]
    [ClassID(ClassID.SplitSignalDCO)]
    [ClassID(ClassID.DecomposeArraySplitNodeDCO)]
    [ClassID(ClassID.AssertTypeMismatchDCO)]
    [ClassID(ClassID.SharedGrowArrayDCO)]
    [ClassID(ClassID.ControlReferenceConstantController)]
    [ClassID(ClassID.DecomposeArrayNodeDCO)]
    [ClassID(ClassID.HGrowCItem)]
    [ClassID(ClassID.SubsetDCO)]
    [ClassID(ClassID.MergeErrorsDCO)]
    [ClassID(ClassID.BlockDiagramController)]
    [ClassID(ClassID.DecomposeVariantAttributeNodeDCO)]
    [ClassID(ClassID.DecomposeDCO)]
    [ClassID(ClassID.DecomposeMapNodeDCO)]
    [ClassID(ClassID.AReplaceDCO)]
    [ClassID(ClassID.AReshapeDCO)]
    public class SimpleBlockDiagramController : BlockDiagramController
    {
    }
}
