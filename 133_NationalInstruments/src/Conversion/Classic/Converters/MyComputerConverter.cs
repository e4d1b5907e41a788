/*
 * Converts the "My Computer" project target by binding it to the project's development-system
 * target scope. ConvertItem looks up that scope and, inside a transaction, gets or creates its
 * default build spec and takes the spec's owning true target scope. It then stores that scope on
 * the matching ProjectTarget and attaches it to the returned item. ComputeTargetDependencies hands
 * the target to the host-target entry builders.
 */
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    [ExportProjectItemConverter("My Computer")]
    public class MyComputerConverter : TargetConverter
    {
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            // The item has no parent; if no dev-system target exists, it is returned with no
            // service attached.
            var convertedProjectItem = new ConvertedProjectItem(null);
            var hostScope = DevSystemUtilities.FindDevSystemTarget(context.Project);
            if (hostScope != null)
            {
                // GetOrCreate may add a build spec, so it runs in a transaction that is committed
                // before disposal.
                using (var transaction = context.Project.TransactionManager.BeginTransaction("Possibly create Interactive scope", TransactionPurpose.Other))
                {
                    hostScope = DefaultComponentHelpers.GetOrCreateDefaultBuildSpec(hostScope).GetOwningTrueTargetScope();
                    transaction.Commit();
                }

                // Storing the scope lets FindProjectTarget and GetFileConversionBehaviors match
                // this target by scope.
                context.FindProjectTargetForTargetNode(item).Scope = hostScope;
                // Child items find their target by querying ancestors for ITargetScopeService.
                convertedProjectItem.AttachService(hostScope);
            }

            return convertedProjectItem;
        }

        public override void ComputeTargetDependencies(ProjectTargetBuilder projectTargetBuilder)
        {
            TargetDependenciesSet.CreateHostTargetConversionEntryBuilders(projectTargetBuilder, projectTargetBuilder.CreateDependencyWalker());
        }
    }
}
