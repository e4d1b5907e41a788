/*
 * Exported through MEF as one shared instance under both its interface and its concrete type, it
 * finds the event callback parameters provider for a data type by querying the type service of the
 * imported StockDiagramUIResources.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Concrete implementation of <see cref="IRegisterEventCallbackNodeCallbackVIParametersProvider"/>.
    /// </summary>
    [Export(typeof(IRegisterEventCallbackNodeCallbackVIParametersProvider))]
    [Export(typeof(RegisterEventCallbackNodeCallbackVIParametersProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RegisterEventCallbackNodeCallbackVIParametersProvider : IRegisterEventCallbackNodeCallbackVIParametersProvider
    {
        /// <summary>
        /// Gets or sets StockDiagramUIResources using dependent injection.
        /// </summary>
        [Import]
        public StockDiagramUIResources StockDiagramUIResources { get; set; }

        /// <inheritdoc/>
        public IRegisterEventCallbackNodeParametersProvider GetProvider(ValriTor type)
        {
            // Takes the first provider registered for the type; when none is registered,
            // FirstOrDefault returns null to the caller. StockDiagramUIResources must already be
            // imported here, since it is dereferenced.
            return StockDiagramUIResources.QueryTypeService<IRegisterEventCallbackNodeParametersProvider>(type).FirstOrDefault();
        }
    }
}
