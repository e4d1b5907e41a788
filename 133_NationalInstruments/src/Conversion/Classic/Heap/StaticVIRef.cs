/*
 * Converts a static VI reference node into a StaticVIReference and works out which VI it names. It
 * creates the node and sets strict typing from a flag, then takes the first static link ref. If a
 * link ref exists and the caller's conversion behaviour allows it, the name comes first from a
 * file mapping and otherwise from the converted dependency at the resolved path. If the name is
 * still empty afterwards, an error naming the last part of the qualified name is logged.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StatVIRef)]
    public class StaticVIRef : Node
    {
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Create and initialize the new static VI reference node.
            StaticVIReference newStaticVIReference = context.VirtualInstrument.CreateNode<StaticVIReference>();
            context.AddNode(this, newStaticVIReference);

            // Strict typing is taken from the flag named PictMenuActualSize, not from a field of
            // its own.
            newStaticVIReference.StrictlyTypedVIReference = GetFlag(BasicObjectFlag.PictMenuActualSize);
            var staticVIRefToVILinkRef = this.FindAllLinkRefs<StaticVIRefToVILinkRef>().FirstOrDefault();
            // Without a link ref, the node keeps whatever target name it was created with, and no
            // error is logged.
            if (staticVIRefToVILinkRef != null)
            {
                var converter = context.ClassicConverter.ConversionEntry;
                if (IsTargetTypeSupported(converter))
                {
                    var mapper = VI.Host.GetSharedExportedValue<MappingManager>();
                    LVPath mappingSource;
                    // Both calls resolve the same link path. mappingSource feeds only the mapping
                    // lookup below, while resolvedDestination feeds only the fallback branch.
                    VI.TryResolveToPseudopathOrAbsolutePath(staticVIRefToVILinkRef.Path, out mappingSource);
                    LVPath resolvedDestination;
                    bool hasResolvedDestination = VI.TryResolvePath(staticVIRefToVILinkRef.Path, out resolvedDestination);
                    MappingTarget foundMapping;
                    // The lookup key is the source path, the qualified name and the major version
                    // of the VI being converted.
                    if (mapper.TryFindFileMapping(mappingSource, staticVIRefToVILinkRef.QualifiedName, (int)VI.Version.Major, out foundMapping))
                    {
                        // A mapping of any other target type sets no name here and does not fall
                        // back to the converted-dependency branch.
                        if (foundMapping is FileQualifiedNameTarget resolvedMapping)
                        {
                            newStaticVIReference.TargetName = resolvedMapping.QualifiedName;
                        }
                    }
                    else if (hasResolvedDestination)
                    {
                        var resolvedFileMapping = converter.ConversionEntryManager.FindEntry(resolvedDestination, converter.ConversionBehavior) ;
                        // The dependency's name is used only when its converter generates
                        // definitions and its classic file loaded successfully. A missing entry
                        // fails the first test through the null-conditional access.
                        if (resolvedFileMapping?.Converter is DefinitionGeneratingConverter dependencyConverter 
                            && resolvedFileMapping.ClassicFile.LoadResult == LoadResult.Success)
                        {
                            newStaticVIReference.TargetName = dependencyConverter.RelativeDependencyName;
                        }
                    }
                 }

                // This check also runs when the target type is unsupported, so those callers log
                // the error too if the name was never set.
                if (newStaticVIReference.TargetName == QualifiedName.Empty)
                {
                    // This means neither mapping nor conversion for VI has found, report no VIReference error
                    context.ErrorLog.LogMessage(ConversionMessageFactory.StaticVIReferenceNotFound(staticVIRefToVILinkRef.QualifiedName.Last));
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// A null behaviour counts as supported, as does a VIConversionBehavior or any subclass of
        /// it, since the is test matches derived types.
        /// </summary>
        private static bool IsTargetTypeSupported(ConversionEntry callerEntry)
        {
            var behavior = callerEntry.ConversionBehavior;
            return behavior == null || behavior is VIConversionBehavior;
        }
    }
}
