using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// A collection of property-specific behaviors for LabVIEW-specific properties.
    /// </summary>
    public class TypedNumericPropertySymbolCommand : PropertySymbolCommand
    {
        /// <summary>
        /// Stays null when the two-argument constructors are used, so no view model type matches
        /// it.
        /// </summary>
        private Type _typeToDisable;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypedNumericPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The target property.</param>
        /// <param name="propertySymbolDataModelCreator">The property symbol data model creator.</param>
        public TypedNumericPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator) : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypedNumericPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The target property.</param>
        /// <param name="propertySymbolDataModelCreator">The property symbol data model creator.</param>
        /// <param name="typeToDisable">The numeric type that should not be able to execute.</param>
        public TypedNumericPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator, Type typeToDisable) : base(targetProperty, propertySymbolDataModelCreator)
        {
            _typeToDisable = typeToDisable;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypedNumericPropertySymbolCommand" /> class.
        /// </summary>
        /// <param name="targetProperty">The <see cref="T:NationalInstruments.DynamicProperties.PropertySymbol" /> for which values will be retrieved or assigned.</param>
        /// <param name="propertySymbolDataModelCreator">The <see cref="T:NationalInstruments.Shell.PropertySymbolDataModelCreator" /> that will create the data model retrieving the value of <paramref name="targetProperty" /> when it is executed.</param>
        /// <param name="converter">The IValueConverter that will be used to convert the control's value to be displayed by the view.</param>
        public TypedNumericPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator, IValueConverter converter) : base(targetProperty, propertySymbolDataModelCreator, converter)
        {
        }

        /// <summary>
        /// Determines whether this instance can execute the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns><see langword="true"/> if this instance can execute the specified parameter; otherwise, <see langword="false"/>.</returns>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Throws on an empty selection or if the first item is not a numeric control view
            // model.
            var firstModelType = ((NumericControlModel)((NumericControlViewModel)selection.First()).Model).ValueType;
            // Mixed numeric value types hide the command entirely.
            bool canExecuteOnSelection = selection.All(vM => ((NumericControlModel)vM.Model).ValueType == firstModelType);

            parameter.Visible = canExecuteOnSelection;

            bool isNotInValidMixedSelection = true;

            if (canExecuteOnSelection)
            {
                //Direction symbol does not show if selection includes a Meter of a different type
                bool selectionInvalidForDirectionProperty = selection.Where(s => s.GetType() == _typeToDisable)
                    .Any(vm => vm.Model is IDirectionalControl 
                    && (vm.Model as IDirectionalControl).Directionality == Directionality.InputOutput);

                //Value Labels symbol does not show if selection includes a Numeric Pointer with EnableTextLabels true, unless the target is the interval property
                bool selectionInvalidForValueLabelsProperty = selection.Where(v => v is NumericPointerViewModel)
                    .Any(vm => vm.Model is NumericPointerModel && ((NumericPointerModel)vm.Model).EnableTextLabels);

                // Reference comparison: only the exact interval symbol is exempt from the text
                // label rule.
                bool isIntervalProperty = ReferenceEquals(TargetProperty, NumericControlModel.IntervalSymbol);
                isNotInValidMixedSelection = 
                    !selectionInvalidForDirectionProperty && (!selectionInvalidForValueLabelsProperty || isIntervalProperty); 
            }

            return canExecuteOnSelection && isNotInValidMixedSelection;
        }
    }
}
