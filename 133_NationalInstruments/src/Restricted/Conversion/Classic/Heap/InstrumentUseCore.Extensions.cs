using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Collection of extension methods to <see cref="InstrumentUseCore"/>
    /// </summary>
    internal static class InstrumentUseCoreExtensions
    {
        /// <summary>
        /// Converts the <see cref="InstrumentUseCore"/> into a built in function using the information from the <see cref="FileQualifiedNameTarget"/>.
        /// </summary>
        /// <param name="instrumentUseCore">The instrument use core</param>
        /// <param name="context">Context of this conversion</param>
        /// <param name="fileMappingTarget">The file mapping target to use in the built-in conversion.</param>
        internal static async Task ConvertToBuiltInFunctionAsync([NotNull] this InstrumentUseCore instrumentUseCore, BasicObjectConversionContext context, FileQualifiedNameTarget fileMappingTarget)
        {
            // Without a mutation on the target, an empty new mutation is used, so terminals are
            // still mapped by name.
            NodeMutation mutation = fileMappingTarget.Mutation as NodeMutation ?? NodeMutation.Create(ElementCreateInfo.ForNew);

            // Absolute paths always go to the plain VI domain; only pseudopaths have a domain
            // derived from their first segment.
            string domainName = (!instrumentUseCore.TargetAsPseudopathOrAbsolutePath.IsPseudopath()) 
                ? "NI.LabVIEW.VI" 
                : instrumentUseCore.GetDomainName(instrumentUseCore.TargetAsPseudopathOrAbsolutePath);

            await ClassicConversionHelpers.AddVIMethodCallFromQualifiedNameTargetAsync(context, instrumentUseCore, fileMappingTarget, domainName, new NodeMutationTerminalMapperByName(instrumentUseCore, mutation));

            // The skipped file is logged only when the settings ask for it and the call has a
            // linkref to take a file name from.
            if (context.Settings.LogSkippedBuiltInFiles)
            {
                IUseToVIBaseLinkRef linkRef = instrumentUseCore.Linkref;
                if (linkRef != null)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ExistingFileNotConverted(linkRef.Path.GetFileName()));
                }
            }
        }

        /// <summary>
        /// Converts the <see cref="InstrumentUseCore"/> into a xNode using the information from the <see cref="NodeNameTarget"/>.
        /// </summary>
        /// <param name="instrumentUseCore">The instrument use core</param>
        /// <param name="context">Context of this conversion</param>
        /// <param name="nodeNameTarget">A node name target to use in the conversion.</param>
        internal static void ConvertToNodeWithXName([NotNull] this InstrumentUseCore instrumentUseCore, BasicObjectConversionContext context, NodeNameTarget nodeNameTarget)
        {
            NodeMutation mutation = nodeNameTarget.Mutation as NodeMutation ?? NodeMutation.Create(ElementCreateInfo.ForNew);
            ClassicConversionHelpers.AddNodeFromNodeNameTarget(context, instrumentUseCore, nodeNameTarget, new NodeMutationTerminalMapperByName(instrumentUseCore, mutation));
        }

        /// <summary>
        /// Get the domain name defined by the pseudo path so that the output mutation can match the pseudopath source.
        /// </summary>
        /// <param name="instrumentUseCore">The instrument use core for which this domain name is required</param>
        /// <param name="pseudoPath">The pseudo path for the <see cref="InstrumentUseCore"/></param>
        internal static string GetDomainName([NotNull] this InstrumentUseCore instrumentUseCore, LVPath pseudoPath)
        {
            // Callers must pass a pseudopath; anything else throws.
            if (!pseudoPath.IsPseudopath())
            {
                throw new ArgumentException("Cannot Get the domain name of a non-pseudopath");
            }

            string path = String.Empty;
            if (pseudoPath is Pseudopath)
            {
                // Only the first path segment picks the domain, for example "dalnoTo" plus
                // separator plus "x.vi" gives "NI.LabVIEW.DALNOTO".
                path = (pseudoPath as Pseudopath).Path.LVPathToString().Split(LongPath.DirectorySeparatorChar).FirstOrDefault();
            }
            if (pseudoPath is LLBPath)
            {
                LLBPath llbPath = pseudoPath as LLBPath;
                if (!(llbPath.PathToLLB is Pseudopath))
                {
                    throw new InvalidStateException("A llb path that returns true for IsPseudopath must have a pseudopath type path to LLB");
                }

                var llbLocation = (llbPath.PathToLLB as Pseudopath).Path;
                var relLocationInLlb = llbPath.PathInLLB;
                // For a library path the library location and the inner path are joined before
                // taking the first segment.
                path = string.Concat(llbLocation, relLocationInLlb).Split(LongPath.DirectorySeparatorChar).FirstOrDefault();
            }

            // A segment not listed here, or an empty path, falls back to the plain VI domain.
            switch (path)
            {
                case "ni579x":
                    return "NI.LabVIEW.579x";
                case "niUSRP":
                    return "NI.LabVIEW.NIUSRP";
                case "niUsrpRio":
                    return "NI.LabVIEW.NIUSRPRIO";
                case "dalnoTo":
                    return "NI.LabVIEW.DALNOTO";
                case "_niAlriren":
                    return "NI.LabVIEW.ExtShared";
            }
            return "NI.LabVIEW.VI";
        }

        /// <summary>
        /// Attempts to fetch a <see cref="ConversionEntry"/> for a given input <paramref name="fileName"/>.
        /// </summary>
        /// <param name="instrumentUseCore">The instrument of use requesting the conversion entry.</param>
        /// <param name="callerEntry">The conversion entry who was responsible for making this request.</param>
        /// <param name="fileName">The file to get the conversion entry for.</param>
        /// <returns>The sought conversion entry.</returns>
        internal static ConversionEntry GetConversionEntryForFileName([NotNull] this InstrumentUseCore instrumentUseCore, [NotNull] ConversionEntry callerEntry, [NotNull] LVPath fileName)
        {
            var subVIConversionBehavior = callerEntry.ConversionBehavior.GetSubVIBehavior(instrumentUseCore.GetSubVIMoc());
            var callerEntryInstanceToFind = callerEntry.ConversionEntryManager.FindEntry(fileName, subVIConversionBehavior);

            // A missing entry is logged and null is returned, so callers must handle null.
            if (callerEntryInstanceToFind == null)
            {
                ConversionEventSource.Log.ConversionEntryNotFound(callerEntry.ClassicFileDiskPath, callerEntry.ConversionBehavior, fileName, subVIConversionBehavior);
            }

            return callerEntryInstanceToFind;
        }

        internal static DependencyMoc GetSubVIMoc([NotNull] this InstrumentUseCore instrumentUseCore)
        {
            // We are parenting under a timed loop, need to convert to DLL and use TimedCallChain.
            if (instrumentUseCore.Ancestors.OfType<TimeLoop>().Any())
            {
                return DependencyMoc.ForceCdl;
            }

            return DependencyMoc.SameMoc;
        }

        internal static string GetTargetFileNameWithoutExtension([NotNull] this InstrumentUseCore instrumentUseCore)
        {
            return instrumentUseCore.Linkref.Path.GetFileNameWithoutExtension();
        }

        /// <summary>
        /// Determines what this <see cref="InstrumentUseCore"/> should be converted to.
        /// </summary>
        internal static InstrumentUseCoreConversionInfo GetConversionStrategy([NotNull] this InstrumentUseCore instrumentUseCore, BasicObjectConversionContext context)
        {
            // The checks run in order: unresolvable link, skipped built-in handling, skipped file,
            // instance VI, then path resolution.
            if (instrumentUseCore.Linkref == null)
            {
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.CannotResolvePath);
            }

            if (instrumentUseCore.TargetAsPseudopathOrAbsolutePath.IsNullOrInvalid())
            {
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.CannotResolvePath);
            }

            var convertSettings = instrumentUseCore.VI.Host.GetSharedExportedValue<ConvertSettings>();
            // When built-ins are not converted, any decided built-in strategy wins; a
            // conversion-entry result falls through to the remaining checks.
            if (!convertSettings.ConvertBuiltInFiles)
            {
                var builtInConversionInfo = instrumentUseCore.GetConversionForBuiltInType(context);
                if (builtInConversionInfo.InstrumentUseCoreConversionStrategy != InstrumentUseCoreConversionStrategy.ConversionTypeConversion)
                {
                    // The built-in conversion strategy has been determined.
                    return builtInConversionInfo;
                }
                // Only convert built-ins, fall through
            }

            if (ClassicConversionHelpers.IsLabVIEWFileToSkip(instrumentUseCore.TargetAsPseudopathOrAbsolutePath, instrumentUseCore.VI.Host))
            {
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.LabVIEWFile);
            }

            VirtualInstrumentBase subVI;
            // A relative path that names an instance VI of the caller is treated as a removed
            // express node.
            if (instrumentUseCore.Linkref.Path.IsRelative() && 
                instrumentUseCore.VI.InstanceVIs.TryGetValue(instrumentUseCore.Linkref.Path.LVPathToString(), out subVI))
            {
                // This past multiple test is currently enough to determine that we are in the Express Node Removal conversion... technically wrong, but should work for the majority of instances.
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.RemovedExpressNode); 
            }

            LVPath absoluteTargetPath;
            // A call becomes a standard method call only when its path resolves; otherwise it is a
            // placeholder.
            if (instrumentUseCore.VI.TryResolvePath(instrumentUseCore.Linkref.Path, out absoluteTargetPath))
            {
                return InstrumentUseCoreConversionInfo.CreateStandardMethodCallConversionInfo(InstrumentUseCoreConversionStrategy.StandardMethodCall);
            }
            else
            {
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.CannotResolvePath);
            }
        }

        internal static InstrumentUseCoreConversionInfo GetConversionForBuiltInType([NotNull] this InstrumentUseCore instrumentUseCore, BasicObjectConversionContext context)
        {
            var path = instrumentUseCore.TargetAsPseudopathOrAbsolutePath;
            MappingTarget fileMappingTarget;
            var mappingManager = instrumentUseCore.VI.Host.GetSharedExportedValue<MappingManager>();
            // The file mapping lookup is keyed by path, qualified name and the caller's major
            // version.
            if (mappingManager.TryFindFileMapping(path, instrumentUseCore.Linkref.QualifiedName, (int)instrumentUseCore.VI.Version.Major, out fileMappingTarget))
            {
                return GetConversionTypeUsingFileMappingTarget(instrumentUseCore, context, fileMappingTarget);
            }

            var packageMappingManager = instrumentUseCore.VI.Host.GetSharedExportedValue<PackageMappingManager>();
            // Package mappings that exist for the path mean a package is needed, so with no file
            // mapping the call becomes a placeholder.
            bool mappingNeededAndNoPackageFound = packageMappingManager.FindFilePathMappings(path).Any();
            if (mappingNeededAndNoPackageFound)
            {
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.CannotResolvePath);
            }

            return InstrumentUseCoreConversionInfo.CreateConversionEntryConversionInfo();
        }

        private static InstrumentUseCoreConversionInfo GetConversionTypeUsingFileMappingTarget(this InstrumentUseCore instrumentUseCore, BasicObjectConversionContext context, MappingTarget fileMappingTarget)
        {
            // The direct qualified-name target is used only with the caller Moc; otherwise it
            // becomes a placeholder.
            bool useCdlMoc = ClassicFileConverter.UseVICallerMoc(context.ClassicConverter.ConversionEntry.ConversionBehavior, instrumentUseCore.GetSubVIMoc());
            if (fileMappingTarget is FileQualifiedNameTarget)
            {
                return (useCdlMoc) 
                    ? InstrumentUseCoreConversionInfo.CreateMappingTargetConversionInfo(InstrumentUseCoreConversionStrategy.BuiltInFunctionConversion, fileMappingTarget)
                    : InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.CannotResolvePath);
            }

            // We know the target can actually be mapped.
            fileMappingTarget = VICallTargetGroup.SelectTarget(fileMappingTarget, useCdlMoc);
            // Target kinds are tested in this order; a group target has already been narrowed by
            // SelectTarget above.
            if (fileMappingTarget is CompatibilityVIPathTarget 
                || fileMappingTarget is CompatibilityVINameTarget)
            {
                return InstrumentUseCoreConversionInfo.CreateMappingTargetConversionInfo(InstrumentUseCoreConversionStrategy.InlineVIConversion, fileMappingTarget);
            }

            NodeNameTarget nodeNameTarget = fileMappingTarget as NodeNameTarget;
            if (nodeNameTarget != null)
            {
                return InstrumentUseCoreConversionInfo.CreateMappingTargetConversionInfo(InstrumentUseCoreConversionStrategy.ToXNameNodeConversion, nodeNameTarget);
            }

            IgnorableTarget ignorableTarget = fileMappingTarget as IgnorableTarget;
            if (ignorableTarget != null)
            {
                return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(GetMissingReasonForIgnorableTarget(ignorableTarget));
            }

            FileQualifiedNameTarget qualifiedNameTarget = fileMappingTarget as FileQualifiedNameTarget;
            if (qualifiedNameTarget != null)
            {
                return InstrumentUseCoreConversionInfo.CreateMappingTargetConversionInfo(InstrumentUseCoreConversionStrategy.BuiltInFunctionConversion, fileMappingTarget);
            }

            return InstrumentUseCoreConversionInfo.CreatePlaceholderConversionInfo(MissingVIReason.CannotResolvePath);
        }

        internal static MissingVIReason GetMissingReasonForIgnorableTarget(IgnorableTarget ignorableTarget)
        {
            // Reasons other than removed and private are reported as an unresolved path.
            switch (ignorableTarget.Reason)
            {
                case IgnorableReason.Removed:
                    return MissingVIReason.RemovedFile;
                case IgnorableReason.Private:
                    return MissingVIReason.PrivateFile;
                default:
                    return MissingVIReason.CannotResolvePath;
            }
        }
    }
}
