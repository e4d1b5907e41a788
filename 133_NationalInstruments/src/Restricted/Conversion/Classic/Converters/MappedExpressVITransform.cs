/*
 * Converts calls to express VIs whose wizard path has a mapping, and reports their file
 * dependencies. MEF exports it as a shared conversion transformer. CanConvertInstanceVI decides
 * which instance VIs qualify. ConvertInstanceVIAsync swaps a call for a placeholder node when the
 * conversion is standalone or the instance VI is password protected, and otherwise hands it to the
 * base outlining conversion. ObjectDependencies yields package dependencies for the wizard path,
 * followed by a compile dependency on the linked VI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MappedExpressVITransform : OutliningExpressVITransformBase
    {
        /// <summary>
        /// Supplied by MEF and consulted for the wizard path mapping that permits conversion.
        /// </summary>
        [Import]
        public MappingManager MappingManager
        {
            get;
            set;
        }

        /// <summary>
        /// Supplied by MEF and consulted for file-path mappings and package dependencies keyed by
        /// wizard path.
        /// </summary>
        [Import]
        public PackageMappingManager PackageMappingManager
        {
            get;
            set;
        }

        /// <summary>
        /// A VI qualifies only if it has a wizard path and either the legacy mapping lookup
        /// succeeds with an AllowConversionTarget or at least one package file-path mapping exists;
        /// because &amp;&amp; binds tighter than ||, mappingTarget is type-tested only when the
        /// lookup succeeded.
        /// </summary>
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            LVPath wizardPath;
            MappingTarget mappingTarget;

            return
                // Include VIs for which either a wizard path is found and a mapping with the old AllowConversion MappingTarget type is found
                // or a package mapping is found for that wizard path.
                TryGetWizardPath(instanceVI, out wizardPath) &&
                    (MappingManager.TryFindWizardPathMapping(wizardPath, out mappingTarget) && mappingTarget is AllowConversionTarget ||
                     PackageMappingManager.FindFilePathMappings(wizardPath).Any());
        }

        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            // Standalone conversions never go through the base conversion; the call becomes a
            // placeholder carrying a not-supported message.
            if (context.IsStandaloneFileConversion)
            {
                instanceVICall.ReplaceWithPlaceholderNode(context, instanceVICall.TargetName, ConversionMessageFactory.ExpressVINotSupportedForStandaloneVI(instanceVICall.TargetName));
            }
            else
            {
                var conversionEntry = context.ClassicConverter.ConversionEntry;
                // The subVI behavior is derived from the call's dependency moc, and the conversion
                // entry is then found by the instance VI path together with that behavior.
                var behavior = conversionEntry.ConversionBehavior.GetSubVIBehavior(GetDependencyMoc(instanceVICall));

                var classicVIConversionData = conversionEntry.ConversionEntryManager.FindEntry(instanceVI.Path, behavior);
                bool isPasswordProtected = classicVIConversionData.ClassicFile.LoadResult == LoadResult.PasswordProtected;

                if (isPasswordProtected)
                {
                    // This placeholder is labelled with the call's FileName, while the standalone
                    // case above uses TargetName.
                    instanceVICall.ReplaceWithPlaceholderNode(context, instanceVICall.FileName, ConversionMessageFactory.ExpressVIPasswordProtected(instanceVICall.FileName));
                }
                else
                {
                    await base.ConvertInstanceVIAsync(instanceVI, instanceVICall, context);
                }
            }
        }

        /// <summary>
        /// This is a lazy iterator, so the cast to InstrumentUse only runs on the first
        /// enumeration; if no instance VI is found, nothing is yielded.
        /// </summary>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            var instanceVICall = (InstrumentUse)obj;
            var linkref = instanceVICall.Linkref;

            VirtualInstrumentBase instanceVI;

            if (TryFindInstanceVI(instanceVICall, out instanceVI))
            {
                LVPath wizardPath;
                TryGetWizardPath(instanceVI, out wizardPath);

                foreach (var dependency in PackageMappingManager.CreatePackageDependencies(wizardPath))
                {
                    yield return dependency;
                }

                // Compile-time dependency on the linked VI itself, identified by its linkref path
                // and qualified name.
                yield return new TargetedDependency(
                    linkref.Path,
                    linkref.QualifiedName,
                    DependencyType.Compile,
                    GetDependencyMoc(instanceVICall));
            }
        }
    }
}
