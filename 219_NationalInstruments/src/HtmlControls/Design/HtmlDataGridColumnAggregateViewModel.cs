/*
 * Non-visual view model for one data grid column aggregate: it has no view, offers only the
 * scientific numeric format, and builds configuration pane content without the header command or
 * commands the HTML panel does not support, adding display digits under the format group. When the
 * aggregate's type, label or value formatter changes, it finds the column model two owners up and
 * asks that column's view model to rebuild its HTML aggregates.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// The View Model for the data grid aggregates.
    /// </summary>
    public class HtmlDataGridColumnAggregateViewModel : NonVisualUIViewModel, IFormatsSupported
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridColumnAggregateViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlDataGridColumnAggregateViewModel(Element model) : base(model)
        {
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is added first, so the removals that follow act on the full command
            // set.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(ConfigurationPaneCommands.HeaderCommand);
                HtmlCommandContentHelpers.RemoveCommandsUnsupportedForHtmlPanel(this, context);

                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    LiteralCommands.AddDisplayDigitsContent(context);
                }
            }
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            // No view object is created, so the aggregate has no visual of its own in the
            // designer.
            return null;
        }

        /// <inheritdoc/>
        public IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // The same single format is returned whatever the type argument, as a new collection
            // on each call.
            return new System.Collections.ObjectModel.Collection<NumericDisplayFormat>() { NumericDisplayFormat.Scientific };
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Notifications that reach this view model for other elements are ignored here, after
            // the base has handled them.
            if (ReferenceEquals(modelElement, Model))
            {
                switch (propertyName)
                {
                    case nameof(HtmlDataGridColumnAggregateModel.AggregateType):
                    case nameof(HtmlDataGridColumnAggregateModel.Label):
                    case nameof(HtmlDataGridColumnAggregateModel.ValueFormatter):
                        // The aggregate's owner is the aggregates collection, and that
                        // collection's owner is the column. If either owner is null or is not a
                        // column model, nothing is refreshed, and a missing column view model is
                        // also skipped.
                        if (((HtmlDataGridColumnAggregateModel)Model).Owner?.Owner is HtmlDataGridColumnModel columnModel)
                        {
                            (EditControl.TryGetViewModelForModel(columnModel) as HtmlDataGridColumnViewModel)?.UpdateHtmlAggregates();
                        }
                        break;
                }
            }
        }
    }
}
