using System.Linq;

using NationalInstruments.Design;

using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// LVDataGridViewModel provides the design-time functionality for the LVDataGrid control.
    /// </summary>
    public class LVDataGridViewModel : LVDataGridViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the LVDataGridViewModel class.
        /// </summary>
        /// <param name="model">Model from which the ViewModel gets initialized.</param>
        public LVDataGridViewModel(LVDataGridModel model) : base(model)
        {
        }

        /// <summary>
        /// Gets the model for the control.
        /// </summary>
        protected LVDataGridModel LVDataGridModel
        {
            // A hard cast; the constructor only accepts an LVDataGridModel.
            get { return (LVDataGridModel)Model; }
        }

        /// <summary>
        /// Set alternating row backgrounds during design time.
        /// </summary>
        /// <param name="shouldAlternateRowBackground">Flag when set to true causes the data grid to alternate row backgrounds.</param>
        protected override void SetAlternatingRowBackgrounds(bool shouldAlternateRowBackground)
        {
            var dataGrid = LVDataGridProxiedElement;

            if (shouldAlternateRowBackground)
            {
                // Clearing the local value lets the style's default alternating brushes show
                // again.
                dataGrid.ClearValue(DataGrid.AlternatingRowBackgroundsProperty);
            }
            else
            {
                // Null turns alternation off.
                dataGrid.AlternatingRowBackgrounds = null;
            }
        }
        /// <inheritdoc/>
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            var dataGrid = LVDataGridProxiedElement;
            // Without a proxied grid there is nothing to update locally, so the base handles every
            // property.
            if (dataGrid == null)
            {
                base.SetProperty(identifier, value);
                return;
            }
            
            switch (identifier.Name)
            {
                case "Value":
                {
                    // The model value is used directly as the row source of the grid.
                    dataGrid.ItemsSource = (System.Collections.IList)value;
                    break;
                }

                case "RowHeaderVisibility":
                {
                    dataGrid.RowHeaderVisibility = (System.Windows.Visibility)value;
                    break;
                }
                default:
                {
                    base.SetProperty(identifier, value);
                    break;
                }
            }
        }
        /// <summary>
        /// Adds the row header visibility command to the layout group of the configuration pane.
        /// </summary>
        /// <param name="context">Context used to create the configuration pane commands.</param>
        public override void CreateAdditionalConfigurationPaneCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // Adds a row-header checkbox to the layout group, next to what the base pane already
            // shows.
            using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
            {
                context.Add(TabularControlCommands.ShowRowHeadersCommand, CheckBoxFactory.ForConfigurationPane);
            }
        }
    }
}
