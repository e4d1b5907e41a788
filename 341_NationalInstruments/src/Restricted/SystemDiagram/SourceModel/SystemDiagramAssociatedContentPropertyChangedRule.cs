using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.CommonModel;
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Updates the associated content whenever the related envoy is updated
    /// </summary>
    public class SystemDiagramAssociatedContentPropertyChangedRule : FilteredRule
    {
        private readonly IFacade _facade;

        /// <summary>
        /// Creates a rule that handles envoy decoration
        /// </summary>
        /// <param name="facadeManager">The manager that manages scsd model events that require knowledge of scsd facade.</param>
        public SystemDiagramAssociatedContentPropertyChangedRule(IFacade facadeManager)
        {
            _facade = facadeManager;
        }

        /// <inheritdoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Only property changes are looked at, and of those only renames act.
            foreach (var item in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyTransactionItem>())
            {
                if (item.PropertyName == nameof(Envoy.Name))
                {
                    // The rename is expected on an envoy; envoys with no associated content are
                    // skipped.
                    var envoy = item.TargetElement as Envoy;
                    var hardware = EnvoyManagementUtilities.GetAssociatedContent(_facade, envoy);
                    // Only the last name segment becomes the alias, compared ordinally so a
                    // case-only rename still updates; an equal alias is not written again, so no
                    // extra property change is raised.
                    if (hardware != null && !hardware.AliasName.Equals(envoy.Name.Last, StringComparison.Ordinal))
                        _facade.SetValue(hardware, Symbols.AliasName, envoy.Name.Last);
                }
            }
        }
    }
}
