/*
 * Bridges a custom division source model element to a CustomDivision view object. CreateView
 * builds the view and runs InitializeView on it. After that, SetProperty turns named property
 * symbols into writes on that view and hands any other name to the base class.
 * ModelPropertyChanged lets the base react first, then also copies the model's Value onto the
 * proxied view whenever the "Value" property changes.
 */
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Represents the view of a CustomDivision.
    /// </summary>
    public class CustomDivisionViewModel : NonVisualUIViewModel
    {
        /// <summary>
        /// Creates a new instance of the CustomDivisionViewModel class.
        /// </summary>
        /// <param name="model">Source model element.</param>
        public CustomDivisionViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            var customDivisionView = new CustomDivision();
            InitializeView(customDivisionView);
            return customDivisionView;
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The cast assumes ProxiedElement is the CustomDivision built by CreateView; any other
            // type throws InvalidCastException here.
            var customDivisionView = (CustomDivision)ProxiedElement;
            var identifierName = identifier.Name;
            // Dispatch is on the symbol's Name string, so a symbol whose name matches none of
            // these cases falls through to the base implementation.
            switch (identifierName)
            {
                case "LabelVisibility":
                    // The model's visibility enum is converted to a WPF Visibility before it is
                    // assigned; TickVisibility below is handled the same way.
                    customDivisionView.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    break;
                case "Label":
                    // A direct cast, so a null label passes through and a non-string value throws.
                    string newLabel = (string)value;
                    var currentPresenter = customDivisionView.LabelPresenter as CustomDivisionLabelPresenter;
                    // Equals here is the static object.Equals, so two null labels also count as
                    // equal; a presenter of some other type is always replaced.
                    if (currentPresenter != null && Equals(newLabel, currentPresenter.Label))
                    {
                        // The old label presenter is the same as the new one.
                        break;
                    }

                    // Otherwise a fresh presenter wraps the new text and replaces the current one.
                    customDivisionView.LabelPresenter = new CustomDivisionLabelPresenter(newLabel);
                    break;
                case "TickVisibility":
                    customDivisionView.TickVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    break;
                case "Value":
                    // The value is passed to the view unconverted, as an object.
                    customDivisionView.Value = value;
                    break;
                default:
                    // Names not handled above still reach the base so shared properties keep
                    // working.
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Base handling runs first, then the Value sync below.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            var divisionModel = modelElement as CustomDivisionModel;
            if (divisionModel != null)
            {
                // Only "Value" is mirrored here, and it is read from the model itself rather than
                // from the transaction item, so the view gets the model's value as it stands at
                // notification time.
                if (propertyName == "Value")
                {
                    ((CustomDivision)ProxiedElement).Value = divisionModel.Value;
                }
            }
        }
    }
}
