using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Class that encapsulates a property symbol command that defaults the value of its <see cref="Controls.Numeric.NumericBase.ValueObject"/>.
    /// </summary>
    public class DefaultValuePropertySymbolCommand : PropertySymbolCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValuePropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The PropertySymbol this command represents.</param>
        /// <param name="propertySymbolDataModelCreator">Utility to create data models for this command.</param>
        public DefaultValuePropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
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
            // Enabled when at least one selected model has a default value provider, not all of
            // them. Each selected Model must be a UIModel, because the 'as' cast turns anything
            // else into null before the call. An empty selection returns false.
            return selection.Any(vm => (vm.Model as UIModel).GetDefaultValueProvider() != null);
        }
    }
}
