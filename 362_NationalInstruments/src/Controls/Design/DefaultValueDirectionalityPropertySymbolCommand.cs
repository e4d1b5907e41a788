using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Class that encapsulates a property symbol command that defaults the value of its <see cref="Utilities.Controls.Numeric.NumericBase.ValueObject"/>.
    /// </summary>
    public class DefaultValueDirectionalityPropertySymbolCommand : DefaultValuePropertySymbolCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueDirectionalityPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The PropertySymbol this command represents.</param>
        /// <param name="propertySymbolDataModelCreator">IPropertySymbolDataModelCreator utility to create data models for this command.</param>
        public DefaultValueDirectionalityPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Returns whether the owner <see cref="TypedNumericPropertySymbol{T}"/> object should be visible based on supplied parameter.
        /// For this command, requires at least one selected IViewModel used as input to supply a DefaultValueProvider
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Any selected UI elements.</param>
        /// <param name="host">Composition host container.</param>
        /// <param name="site">Type representing a DocumentEdit.</param>
        /// <returns>Returns a value indicating if the command can execute.</returns>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            //Call base class method
            if (base.CanExecute(parameter, selection, host, site))
            {
                //However, in this case we want to disable the command if any selected model is an output control.
                return (!selection.OfType<NumericControlViewModel>().Any(vm => vm.Model is IDirectionalControl && (vm.Model as IDirectionalControl).Directionality == NationalInstruments.SourceModel.Directionality.Output));
            }
            // Reached only when base.CanExecute is false, that is, when no selected model has a
            // default value provider. The output-control check is only applied after that test
            // passes, so both must allow the command.
            return false;
        }
    }
}
