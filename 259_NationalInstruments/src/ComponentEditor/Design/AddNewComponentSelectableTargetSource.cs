using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides a selectable target source for new components.
    /// </summary>
    internal class AddNewComponentSelectableTargetSource : SelectableTargetSource
    {
        private ICompositionHost _host;
        private BindingKeyword _modelDefinitionTypeKeyword;

        /// <summary>
        /// Constructor for AddNewComponentSelectableTargetSource
        /// </summary>
        /// <param name="host"></param>
        /// <param name="modelDefinitionTypeKeyword"></param>
        public AddNewComponentSelectableTargetSource(ICompositionHost host, BindingKeyword modelDefinitionTypeKeyword)
        {
            _host = host;
            _modelDefinitionTypeKeyword = modelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Returns all envoys that have a component with the specified model type
        /// </summary>
        /// <returns>envoys that contain components of the model type</returns>
        public override IEnumerable<Envoy> GetTargetEnvoys()
        {
            // Targets are taken from the active project with reference proxies resolved and
            // referenced components included. The default target is dropped even when it supports
            // the model type. Distinct removes envoys that occur more than once. The list is
            // rebuilt on each call, so it follows the project as it is at that moment.
            return _host.GetSharedExportedValue<IDocumentManager>().ActiveProject.GetTargets(GetTargetsOptions.ResolveReferenceProxies | GetTargetsOptions.IncludeReferencedComponents)
                .Where(target => CreateItemsInScopeRulesHelper.SupportsModelDefinitionType(target, _modelDefinitionTypeKeyword))
                .Select(target => target.Envoy)
                .Where(envoy => !envoy.IsNullTarget()) //Don't show default target
                .Distinct();
        }

        /// <summary>
        /// Determines whether we should show the target selector button.
        /// For component editor we always want to show the button, regardless of
        /// the number of targets.
        /// </summary>
        /// <param name="numberOfTargets"></param>
        /// <returns>true</returns>
        public override bool ShouldShowTargetSelector(int numberOfTargets)
        {
            // The selector shows even when numberOfTargets is zero or one.
            return true;
        }
    }
}
