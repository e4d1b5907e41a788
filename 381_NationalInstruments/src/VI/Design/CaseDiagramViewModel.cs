using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines the default presentation viewmodel for <see cref="CaseDiagram"/>.
    /// </summary>
    public class CaseDiagramViewModel : ViewElementParentViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CaseDiagramViewModel"/> class.
        /// </summary>
        /// <param name="diagram">The CaseDiagram.</param>
        public CaseDiagramViewModel(CaseDiagram diagram)
            : base(diagram)
        {
        }

        /// <summary>
        /// Gets the backing <see cref="CaseDiagram" /> being viewed.
        /// </summary>
        /// <value>The backing <see cref="CaseDiagram" /> being viewed.</value>
        public CaseDiagram CaseDiagram
        {
            // The cast is expected to succeed because the only constructor takes a CaseDiagram and
            // passes it to the base as the element.
            get { return (CaseDiagram)Element; }
        }

        /// <summary>
        /// Gets or sets the case diagram's pattern
        /// </summary>
        public string Pattern
        {
            get
            {
                return CaseDiagram.Pattern;
            }
            set
            {
                // The edit runs inside a user transaction so it can be undone as one step; the
                // pattern is normalized when set, so reading Pattern back may not return the exact
                // text that was assigned.
                TransactionManager.Transact("Set Pattern", TransactionPurpose.User, () => CaseDiagram.SetAndNormalizePattern(value));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default.
        /// </summary>
        public bool IsDefault
        {
            // Reads come straight from the model, so a change made elsewhere in the structure
            // shows up here once the matching property-changed notice is raised.
            get { return CaseDiagram.IsDefault; }
            set
            {
                // Setting false does nothing, because a case stops being the default only when
                // another case is made the default. Setting true on the case that is already the
                // default still records a transaction.
                if (value)
                {
                    // The default is stored on the owning structure rather than on this case, so
                    // making this case the default clears IsDefault on whichever case held it
                    // before.
                    TransactionManager.Transact("Set Default", TransactionPurpose.User, () => CaseDiagram.Structure.DefaultCase = CaseDiagram);
                }
            }
        }

        /// <summary>
        /// Determines whether the Cases List Editor on the Right Rail is in Read Only State
        /// </summary>
        public bool IsRightRailCasesListEditorReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this case is the default; setting it to true makes this case the default.
        /// </summary>
        public bool DisableEnableOrDefault
        {
            get { return IsDefault; }
            // This forwards only true to IsDefault, which gives the same one-way behaviour:
            // assigning false leaves the model unchanged.
            set { if (value) IsDefault = true; }
        }

        /// <summary>
        /// Gets the margin for the Right Rail List Editor
        /// </summary>
        public Thickness Margin
        {
            // The right-rail editor is offset by the structure's outer border thickness, so it
            // lines up with the inside of the structure frame.
            get { return (Thickness)CaseDiagram.Structure.OuterBorderThickness; }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            // The base handler runs first, so anything it updates is already current when the view
            // is notified below.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only these two model properties are passed on here, each under the same name that
            // the view model exposes.
            if (propertyName == "Pattern" || propertyName == "IsDefault")
            {
                if (propertyName == "IsDefault")
                {
                    // DisableEnableOrDefault is derived from IsDefault, so it is raised as well;
                    // without this, bindings to it would keep showing a stale value.
                    NotifyPropertyChanged("DisableEnableOrDefault");
                }
                NotifyPropertyChanged(propertyName);
            }
        }
    }
}
