using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Controls.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// A view model for a Data Grid Column Aggregates model that is converted to HTML.
    /// </summary>
    public class HtmlDataGridColumnAggregatesViewModel : NonVisualUIViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridColumnAggregatesViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlDataGridColumnAggregatesViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Called when the model is fully initialized and all children view models are created.
        /// </summary>
        protected override void OnInitialized()
        {
            // Base initialization runs first so the child view models exist before the aggregate
            // view models are found or created.
            base.OnInitialized();
            // Aggregates already present when the model loads get view models here; later ones
            // arrive through ComponentAdded.
            foreach (var aggregate in ((HtmlDataGridColumnAggregatesModel)Model).Aggregates)
            {
                EditControl.FindOrCreateViewModelForModel(this, aggregate);
            }
        }

        /// <summary>
        /// See <see cref="NonVisualUIViewModel">NonVisualUIViewModel</see> for details.
        /// </summary>
        public override object CreateView()
        {
            // This model is non-visual, so there is no WPF view to create.
            return null;
        }

        /// <inheritdoc/>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // Only aggregate models added directly to this aggregates model trigger a refresh;
            // other components pass through to the base only.
            if (ReferenceEquals(owner, Model) && newComponent is HtmlDataGridColumnAggregateModel)
            {
                UpdateHtmlAggregates();
            }
        }

        /// <inheritdoc/>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            if (ReferenceEquals(owner, Model) && oldComponent is HtmlDataGridColumnAggregateModel)
            {
                UpdateHtmlAggregates();
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only this model's own HorizontalAlignment change needs the column's HTML aggregates
            // resent.
            if (ReferenceEquals(modelElement, Model))
            {
                switch (propertyName)
                {
                    case "HorizontalAlignment":
                        UpdateHtmlAggregates();
                        break;
                }
            }
        }

        private void UpdateHtmlAggregates()
        {
            // The parent of the aggregates model directly reflects the html model. When the aggregates in this model change,
            // propagate the change to the html model.
            if (((HtmlDataGridColumnAggregatesModel)Model).Owner is HtmlDataGridColumnModel aggregateHtmlModel &&
                EditControl.TryGetViewModelForModel(aggregateHtmlModel) is HtmlDataGridColumnViewModel viewModel)
            {
                viewModel.UpdateHtmlAggregates();
            }
        }
    }
}
