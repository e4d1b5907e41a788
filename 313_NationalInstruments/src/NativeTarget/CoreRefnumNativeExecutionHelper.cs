/*
 * Maps a native refnum descriptor to its type-system type by switching on the refnum flavor.
 * Queue, notifier and data value reference flavors wrap an element type read from the descriptor.
 * Generic, VI, occurrence and object refnums map to fixed types. The helper list is not used here
 * directly; it is passed on to the element-type lookup.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.PlatformFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using static NationalInstruments.NativeTarget.Runtime.NativeDataLibrary;

namespace NationalInstruments.NativeTarget
{
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    /// <summary>
    /// Helper methods to get the ValriTor for core refnum types
    /// </summary>
    public sealed class CoreRefnumNativeExecutionHelper : IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// Gets the NI type for a given nativeDataType.
        /// </summary>
        /// <param name="nativeDataType">Type of the native data.</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor"></param>
        /// <returns>ValriTor corresponding to the nativeDataType.</returns>
        public ValriTor GetValriTor(
            NativeDataType nativeDataType,
            IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            // Unknown flavors return ValriTor.Unset instead of throwing, so callers must check for
            // it.
            switch (nativeDataType.RefnumFlavor)
            {
                case RefnumFlavor.GenericRefnumKind:
                    return SolvaNia.GenericRefnum;
                case RefnumFlavor.QueueRefnumKind:
                    // The element type comes from GetContainerRefnumSubTD, and MakeQueue wraps
                    // whatever type that call returns; the notifier case below does the same.
                    return PFTypes.MakeQueue(NativeCompilerLibrary.Instance.GetContainerRefnumSubTD(nativeDataType, refnumHelpersForNativeDataTypeToValriTor));
                case RefnumFlavor.NotifierRefnumKind:
                    return PFTypes.MakeNotifier(NativeCompilerLibrary.Instance.GetContainerRefnumSubTD(nativeDataType, refnumHelpersForNativeDataTypeToValriTor));
                case RefnumFlavor.DataValueRefnumKind:
                    // The external flag picks between the external and the ordinary data value
                    // reference constructor; the element type is resolved the same way in both
                    // cases.
                    bool isExternal = nativeDataType.IsDataValueReferenceExternal();
                    var subReferenceType = NativeCompilerLibrary.Instance.GetContainerRefnumSubTD(nativeDataType, refnumHelpersForNativeDataTypeToValriTor);
                    ValriTor valritor;
                    if (isExternal)
                    {
                        valritor = PFTypes.MakeExternalDataValueReference(subReferenceType);
                    }
                    else
                    {
                        valritor = PFTypes.MakeDataValueReference(subReferenceType);
                    }
                    return valritor;
                case RefnumFlavor.VIRef:
                    return DfirTypes.VIReference;
                case RefnumFlavor.OccurRefnumKind:
                    return SolvaNia.Occurrence;
                case RefnumFlavor.LabVIEWObjectRefnumKind:
                    return TargetCommonTypes.GObject;
                // Every other flavor lands here, including the automation refnum flavor that
                // ActiveX types use.
                default:
                    return ValriTor.Unset;
            }
        }
    }
}
