/*
 * Makes a built-application debug target usable in the system diagram by forwarding to the
 * original target it debugs. The navigator factory binds only to envoys that have at least one
 * debugging-group target. Its navigator returns that first target's navigator content, or null
 * content when that target offers no navigator. The selector section accepts envoys for which
 * IsDebugTarget holds, and it takes their tooltips from whichever other section, highest export
 * weight first, accepts the original target.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.RemoteNativeTarget.SystemDiagram.Design
{
    [ExportEnvoyServiceFactory(typeof(ITargetNavigator))]
    [BindsToKeyword(BuiltApplicationDebugTarget.ModelDefinitionTypeLocalName, BuiltApplicationDebugTarget.ModelDefinitionTypeNamespaceName)]
    internal sealed class BuiltApplicationDebugTargetNavigatorInitialization : EnvoyServiceFactory
    {
        private class BuiltApplicationDebugTargetNavigator : SystemDiagramTargetNavigator
        {
            public override Task<ISystemModelContent> GetTargetContentAsync()
            {
                // Relies on VerifyBinding having required at least one group target, because First
                // throws on an empty sequence.
                var debugTarget = EnvoyDebuggingGroup.GetDebuggingGroupTargets(AssociatedEnvoy).First();
                var targetNavigator = debugTarget.QueryService<ITargetNavigator>().FirstOrDefault();
                if (targetNavigator == null)
                {
                    // A completed task with null content reports that no content is available,
                    // rather than faulting.
                    return Task.FromResult<ISystemModelContent>(null);
                }

                return targetNavigator.GetTargetContentAsync();
            }
        }

        protected override EnvoyService CreateService()
        {
            return new BuiltApplicationDebugTargetNavigator();
        }

        protected override bool VerifyBinding(Envoy envoy)
        {
            // The factory binds only when the envoy has debugging-group targets, which is the
            // precondition GetTargetContentAsync depends on.
            return EnvoyDebuggingGroup.GetDebuggingGroupTargets(envoy).Any();
        }
    }

    [ExportTargetSelectorSection]
    internal class BuiltApplicationDebugTargetSelectorSection : SystemDiagramTargetSelectorSection
    {
        public override string DisplayName => Restricted.RemoteNativeTarget.Resources.LocalizedStrings.DebugView_TargetSelectorSection_DisplayName;

        public override double DisplayWeight => 0.1;

        public override double ExportWeight => 0.5;

        public override bool ShouldIncludeTarget(Envoy target)
        {
            return target.IsDebugTarget();
        }

        /*
         * Only get the ToolTip of the original target
         */
        public override Task<IEnumerable<TargetToolTipLabelValuePair>> GetToolTipInfoAsync(Envoy target)
        {
            var originalTarget = EnvoyDebuggingGroup.GetDebuggingGroupTargets(target).FirstOrDefault();
            if (originalTarget != null)
            {
                // Sections are tried by descending ExportWeight, so any section weighted above 0.5
                // wins over this one. This section itself matches the original only if the
                // original is also a debug target.
                var tooltipSection = target.Host.GetSharedExportedValues<ITargetSelectorSection>()
                    .OrderByDescending(s => s.ExportWeight)
                    .FirstOrDefault(s => s.ShouldIncludeTarget(originalTarget));
                if (tooltipSection != null)
                {
                    return tooltipSection.GetToolTipInfoAsync(originalTarget);
                }
            }

            // Falls back to the default tooltip when there is no original target or no section
            // accepts it.
            return base.GetToolTipInfoAsync(target);
        }
    }
}
