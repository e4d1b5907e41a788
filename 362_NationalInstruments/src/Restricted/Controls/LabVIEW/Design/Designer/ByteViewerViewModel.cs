using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The presentation model for the ByteViewer
    /// </summary>
    public class ByteViewerViewModel : PanelControlViewModel
    {
        private const int MinWidthGroupByDivisor = 8;
        private const int MinWidthMultiplier = 2;
        private const int MinHeightMultiplier = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="ByteViewerViewModel"/> class.
        /// </summary>
        /// <param name="model">The corresponding model</param>
        public ByteViewerViewModel(Element model) : base(model)
        {

        }

        /// <summary>
        /// Gets the Uri for the keyboard cues image on the control.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(ByteViewerViewModel), "Resources/FrontPanel/NeutralStringControl");
            }
        }

        /// <summary>
        /// Creates the view for the ByteViewer
        /// </summary>
        /// <returns>The  view</returns>
        public override object CreateView()
        {
            ByteViewer stringTable = new ByteViewer();
            stringTable.PreviewMouseDown += MousePress;
            stringTable.PreviewKeyDown += KeyPress;
            stringTable.LostFocus += LostFocus;
            return stringTable;
        }

        private void MousePress(object sender, MouseButtonEventArgs e)
        {
            UpdateArrayFromView();
        }

        private void KeyPress(object sender, KeyEventArgs e)
        {
            if (ValidPress(e.Key))
            {
                UpdateArrayFromView();
            }
        }

        private void LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateArrayFromView();
        }

        private void UpdateArrayFromView()
        {
            var model = (ByteViewerModel)Model;
            var view = (ByteViewer)ProxiedElement;

            // This pushes the view value whenever the model value is null or differs byte for
            // byte; a null view value is never written to the model.
            if (!(model.Value != null && view.Value != null && view.Value.SequenceEqual(model.Value)))
            {
                if (view.Value != null)
                {
                    using (var transaction = model.TransactionManager.BeginTransactionIfNecessary("Update array", TransactionPurpose.User))
                    {
                        // We should always double check if a transaction is allowed to begin. 
                        // Another designer or a model validation could have caused transactions to be disallowed.
                        if (Model.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Disallowed)
                        {
                            return;
                        }

                        model.Value = view.Value;
                        // BeginTransactionIfNecessary may return null when a transaction is
                        // already open; the value is then set inside that outer transaction, which
                        // commits it.
                        if (transaction != null)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This callback is invoked when the value of a model property on the target
        /// model element, or any of its child model elements, has changed.
        /// </summary>
        /// <param name="modelElement">The model element that contains the changed
        /// property.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">Optional Transaction.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "FontSize" || propertyName == "FontSetting" || propertyName == "GroupSize")
            {
                TransactionManager.TransactViewControlsSizeBehavior("Change Control MinWidth", () =>
                {
                    var model = (ByteViewerModel)Model;
                    // The minimum width grows with group size plus a term for the number of groups
                    // per 8 bytes; for example, font size 12 with group size 2 gives 14 * (4 + 4)
                    // = 112. A group size of zero would throw here.
                    Model.MinWidth = (Model.Font.Size + 2) * ((model.GroupSize * MinWidthMultiplier) + (MinWidthGroupByDivisor / model.GroupSize));
                    // For example, font size 12 gives a minimum height of 24.
                    Model.MinHeight = Model.Font.Size * MinHeightMultiplier;
                    // The control is enlarged only when it is too small and is never shrunk, so
                    // user sizing above the minimum is kept.
                    if (Model.Width < Model.MinWidth)
                    {
                        Model.Width = Model.MinWidth;
                    }

                    if (Model.Height < Model.MinHeight)
                    {
                        Model.Height = Model.MinHeight;
                    }
                });
            }
        }

        private bool ValidPress(Key key)
        {
            // Any key pressed with Ctrl held, including paste, triggers a sync, as do the arrow
            // keys; ordinary typing is picked up later by a click or by losing focus.
            if (KeyboardHelpers.IsCtrlKeyDown())
            {
                return true;
            }

            switch (key)
            {
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the value of the specified property on the associated view.
        /// </summary>
        /// <param name="identifier">Property Identifier</param>
        /// <param name="value">Value to be set</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // With a null ProxiedElement, such as before CreateView has run, the cases below would
            // throw.
            var byteViewer = ProxiedElement as ByteViewer;
            switch (identifier.Name)
            {
                case "GroupSize":
                    byteViewer.GroupSize = (int)value;
                    break;
                case "TextEditMode":
                    byteViewer.TextEditMode = (TextEditMode)value;
                    break;
                case "Value":
                    byteViewer.Value = (byte[])value;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Adds the behavior options of the ByteViewer to the configuration pane.
        /// </summary>
        /// <param name="context">The command context. Contains a list of command items for the body of the 
        /// command.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(ByteCommands.GroupSizeCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(ByteCommands.TextEditModeCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }
    }
}
