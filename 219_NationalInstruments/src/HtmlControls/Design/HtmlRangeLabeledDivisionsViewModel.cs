/*
 * View model for labeled divisions that belong to an HTML cartesian axis. After the base handles a
 * property change, changes to the label presenter, label visibility, mode or tick visibility are
 * passed on by asking the owning axis view model to refresh its labeled-divisions properties.
 * Writes of TickVisibility through SetProperty are dropped and never reach the base.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls.SourceModel;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Both suppressions apply to the class declared below.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "This view model is intended to be used only with HTML controls.")]

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This class has a large hierarchy so inherently will hit this.")]
    /// <summary>
    /// Represents the view model for use as a proxy for <see cref="Restricted.Controls.LabVIEW.Design.RangeValue"/>
    /// in <see cref="HtmlCartesianAxisModel"/>
    /// </summary>
    public class HtmlRangeLabeledDivisionsViewModel : RangeLabeledDivisionsViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlRangeLabeledDivisionsViewModel" /> class.
        /// </summary>
        /// <param name="model">The HTML cartesian axis model.</param>
        public HtmlRangeLabeledDivisionsViewModel(HtmlRangeLabeledDivisionsModel model) : base(model)
        {
        }

        /// <summary>
        /// See <see cref="EditableDesignerVisualElementViewModel.ModelPropertyChanged(Element, string, TransactionItem)"/> for details.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The property name alone picks the case, with no check of which element changed, so
            // any matching change routed here triggers the axis refresh.
            switch (propertyName)
            {
                case nameof(RangeLabeledDivisionsModel.LabelPresenter):
                case nameof(RangeLabeledDivisionsModel.LabelVisibility):
                case nameof(RangeLabeledDivisionsModel.Mode):
                case nameof(RangeLabeledDivisionsModel.TickVisibility):
                    // A null owner passes this cast and is caught by the check below, while an
                    // owner of any other type makes the cast throw.
                    var model = (HtmlCartesianAxisModel)Model.Owner;
                    if (model != null)
                    {
                        ((HtmlCartesianAxisViewModel)EditControl.FindOrCreateViewModelForModel(null, model))?.UpdateLabeledDivisionsProperties();
                    }

                    // FindOrCreateViewModelForModel is called with a null parent, so an axis view
                    // model is created if none exists yet.
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The name is compared rather than the symbol instance, so any symbol called
            // TickVisibility matches.
            switch (identifier.Name)
            {
                // TickVisibility values set here are discarded, but a TickVisibility change on the
                // model still reaches the axis through ModelPropertyChanged.
                case "TickVisibility":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }
    }
}
