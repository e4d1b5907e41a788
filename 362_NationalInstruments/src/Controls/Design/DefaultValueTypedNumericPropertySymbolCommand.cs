using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Class that encapsulates a property symbol command that defaults the value of its <see cref="Utilities.Controls.Numeric.NumericBase.ValueObject"/>.
    /// </summary>
    public class DefaultValueTypedNumericPropertySymbolCommand : TypedNumericPropertySymbolCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueTypedNumericPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The PropertySymbol this command represents.</param>
        /// <param name="propertySymbolDataModelCreator">IPropertySymbolDataModelCreator utility to create data models for this command.</param>
        public DefaultValueTypedNumericPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Returns whether the owner <see cref="TypedNumericPropertySymbol{T}"/> object should be visible based on supplied parameter.
        /// For this command, requires at least one selected IViewModel* used as input to supply a DefaultValueProvider
        /// *The type has been changed to <see cref="IViewModel"/> for the Multi Panel to be compatible.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Any selected UI elements.</param>
        /// <param name="host">Composition host container.</param>
        /// <param name="site">Type representing a DocumentEdit.</param>
        /// <returns>Returns a value indicating if the command can execute.</returns>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // First() throws on an empty selection, and the casts throw unless every selected item
            // is a numeric control view model whose model is a NumericControlModel.
            var firstModelType = ((NumericControlModel)((NumericControlViewModel)selection.First()).Model).ValueType;

            // Setting a default on a mixed selection requires every selected numeric control to
            // share the first control's ValueType.
            bool sameType = selection.All(vM => ((NumericControlModel)vM.Model).ValueType == firstModelType);

            // Both rules must hold: at least one selected item supplies a default value provider,
            // and all selected items share the same numeric type.
            return selection.Any(vm => (vm.Model as UIModel).GetDefaultValueProvider() != null) && sameType;
        }
    }
}
