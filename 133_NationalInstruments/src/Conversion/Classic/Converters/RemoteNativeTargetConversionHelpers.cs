using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// A set of helpers to assist conversion of files in Remote Native Targets.
    /// </summary>
    public static class RemoteNativeTargetConversionHelpers
    {
        /// <summary>
        /// Copies cRIO properties to associated envoys.
        /// </summary>
        /// <param name="item">Cluster item.</param>
        /// <param name="convertedProcess">Stub process.</param>
        /// <param name="context">The project conversion context.</param>
        public static void CopyRemoteNativeTargetPropertiesFromItem(
           ItemNode item,
           IProcess convertedProcess,
           ProjectConversionContext context)
        {
            // We don't register Remote Native Target information in Source model projects,
            // so just log an error
            var aliasNameSetter = new ConversionAliasNameSetter(GetTargetProcessFromConvertedContent(convertedProcess));
            // The target process is renamed to the old item's name before the messages are logged,
            // so the converted target keeps its name even though its settings are dropped.
            aliasNameSetter.RenameWithoutRefactor(item.ItemName);
            // Two separate messages are logged, one that the target is not registered and one that
            // its properties are not converted, so both appear in the conversion report.
            context.ErrorLog.LogMessage(ConversionMessageFactory.RemoteNativeTargetNotRegistered(item.ItemName));
            context.ErrorLog.LogMessage(ConversionMessageFactory.RemoteNativeTargetPropertiesNotConverted(item.ItemName));
        }

        /// <summary>
        /// Creates a converted Project Item Node.
        /// </summary>
        /// <param name="item">Device Container.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="context">Conversion context.</param>
        /// <param name="convertedProcess">Stub process.</param>
        /// <returns>Converted Project Item.</returns>
        public static ConvertedProjectItem CreateConvertedProjectItemFromContent(
            ItemNode item,
            ConvertedProjectItem parent,
            ProjectConversionContext context,
            IProcess convertedProcess)
        {
            // The target process is looked up twice below; each lookup asserts that a Remote
            // Native Target process exists among the converted process and its descendants.
            var convertedProjectItem = new ConvertedProjectItem(parent);
            var scopeService = TargetScopeServiceHelpers.GetTargetScopeService(
                EnvoyManagementUtilities.GetAssociatedEnvoy(GetTargetProcessFromConvertedContent(convertedProcess)));
            convertedProjectItem.AttachService(scopeService);
            convertedProjectItem.AttachService(GetTargetProcessFromConvertedContent(convertedProcess));
            // The project target for this node gets the same scope service that is attached to the
            // converted item, so both refer to one scope.
            context.FindProjectTargetForTargetNode(item).Scope = scopeService;
            return convertedProjectItem;
        }

        /// <summary>
        /// Perform dependency calculation and add dependency information to a target conversion entry builder.
        /// </summary>
        /// <param name="projectTargetBuilder">EntryBuilder object that holds target-level messages.</param>
        public static void ComputeTargetDependencies(ProjectTargetBuilder projectTargetBuilder)
        {
            // we use the default implementation
            TargetDependenciesSet.CreateHostTargetConversionEntryBuilders(
                projectTargetBuilder,
                projectTargetBuilder.CreateDependencyWalker());
        }

        /// <summary>
        /// Finds the Remote Native Target process amongst a converted content's subprocess list.
        /// </summary>
        /// <param name="convertedProcess">A converted process.</param>
        /// <returns>An RT target process.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private static IProcess GetTargetProcessFromConvertedContent(IProcess convertedProcess)
        {
            // SelfAndDescendantProcesses includes the process itself, so a converted process that
            // is the target is found directly; when several match, the first is taken.
            var RemoteNativeTargetProcess =
                convertedProcess.SelfAndDescendantProcesses.OfKind<RemoteNativeTargetKind>().FirstOrDefault();
            // When no target is found this asserts and then returns null, so callers receive null
            // rather than an exception from this method.
            Log.AssertIsNotNull(0x670B8BEE, RemoteNativeTargetProcess, "convertedProcess and subprocesses must contain an RT target.");
            return RemoteNativeTargetProcess;
        }
    }
}
