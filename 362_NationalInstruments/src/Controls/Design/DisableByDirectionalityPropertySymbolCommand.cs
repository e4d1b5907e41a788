using System.Collections.Generic;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Linq;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Class that extends a class so it can provide information about and to a symbol command responsible for dim and undim elements.
    /// </summary>
    public class DisableByDirectionalityPropertySymbolCommand : PropertySymbolCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisableByDirectionalityPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The PropertySymbol this command represents.</param>
        /// <param name="propertySymbolDataModelCreator">IPropertySymbolDataModelCreator utility to create data models for this command.</param>
        public DisableByDirectionalityPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, propertySymbolDataModelCreator)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisableByDirectionalityPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The PropertySymbol this command represents.</param>
        /// <param name="propertySymbolDataModelCreator">IPropertySymbolDataModelCreator utility to create data models for this command.</param>
        /// <param name="converter">The converter used to coerce the property value</param>
        public DisableByDirectionalityPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator, IValueConverter converter)
            : base(targetProperty, propertySymbolDataModelCreator, converter)
        { }
        /// <summary>
        /// Returns whether the owner <see cref="TypedNumericPropertySymbol{T}"/> object should be visible based on supplied parameter.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Any selected UI elements.</param>
        /// <param name="host">Composition host container.</param>
        /// <param name="site">Type representing a DocumentEdit.</param>
        /// <returns>Returns a value indicating if the command can execute.</returns>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            //Not all Net Based types don't have APIs for directionality, such as the PointClickPropertyCommand.
            //As there is no base for the NET based types that don't have this API, we need to safe case them, and return
            //true if they don't have it.
            return (!selection.OfType<NumericControlViewModel>().Any(vm => vm.Model is IDirectionalControl && (vm.Model as IDirectionalControl).Directionality == NationalInstruments.SourceModel.Directionality.Output));
        }
    }
}
