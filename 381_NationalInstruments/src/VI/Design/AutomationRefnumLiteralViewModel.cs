using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="AutomationRefnumLiteralModel"/>.
    /// </summary>
    internal class AutomationRefnumLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        private Panel _typeDisplayPanel;
        private TransactedTextBox _automationTypeDisplay;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="literal">The AutomationRefnumLiteralModel being represented by this ViewModel.</param>
        public AutomationRefnumLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
        }

        /// <inheritdoc />
        public override bool ResizableInsideArray
        {
            get
            {
                // This literal keeps a fixed size inside arrays.
                return false;
            }
        }

        /// <summary>
        /// String to display for the currently selected type of the literal
        /// </summary>
        public string AutomationTypeDisplayText
        {
            get
            {
                // A generic refnum has no specific type, so nothing is displayed.
                if (Literal.DataType == PFTypes.GenericRefnum)
                {
                    return String.Empty;
                }

                // Display the data type followed by its first interface, separated by a colon
                string automationTypeDisplay = Literal.DataType.GetUserDefinedName();
                // Example: a type named "Lib.Class" whose first interface is "IFoo" displays as
                // "Lib.Class:IFoo"; a blank interface name leaves just the type name.
                var firstInterfaceName = ActiveXNITypeHelper.GetNameOfFirstInterface(Literal.DataType);
                if (!String.IsNullOrWhiteSpace(firstInterfaceName))
                {
                    automationTypeDisplay += ":" + firstInterfaceName; 
                }

                return automationTypeDisplay;
            }
        }

        #region ILiteralModelXamlGeneratorHelper

        /// <summary>
        /// see <see cref="ILiteralModelXamlGeneratorHelper.Generate"/>
        /// </summary>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            var backgroundView = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));

            // Create the transacted text bbox with appropriate bindings
            var automationTypeDisplayGenerator = XamlGenerationHelper.CreateTypelessElementForType(typeof(TransactedTextBox));

            // Without a binding the generated text box carries no Text attribute and shows empty.
            if(valueBinding != null)
            {
                // Specify the value binding
                automationTypeDisplayGenerator.AttributePropertyValues.Add(new NameWithNamespace("Text", String.Empty), valueBinding);
            }

            // add the data-bound text box to the background
            backgroundView.ContentObjects.Add(automationTypeDisplayGenerator);

            return backgroundView;
        }
        #endregion

        /// <summary>
        ///     Returns the content of the literal with its specific type.
        ///     If the control has not been initialized, then this initializes the control.
        /// </summary>
        public override object Content
        {
            get
            {
                // The panel is built once on first access and the same instance is returned
                // afterwards.
                if(_typeDisplayPanel is null)
                {
                    // Create the container panel
                    _typeDisplayPanel = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal
                    };


                    // Create the display TextBox
                    _automationTypeDisplay = new TransactedTextBox()
                    {
                        IsReadOnly = true,
                        Margin = LiteralLayoutData.NumericTextContentMargin,
                        TextBrush = PlatformBrushes.Text
                    };

                    // One-way binding: the box only reflects the type and never writes back to it.
                    _automationTypeDisplay.SetBinding(TextBox.TextProperty, new Binding(nameof(AutomationTypeDisplayText))
                    {
                        Mode = BindingMode.OneWay
                    });

                    // Focus on the inner text box is mirrored to the view model's IsFocused.
                    _automationTypeDisplay.GotFocus += (object sender, RoutedEventArgs e) => IsFocused = true;
                    _automationTypeDisplay.LostFocus += (object sender, RoutedEventArgs e) => IsFocused = false;

                    // Add the display textbox to the container
                    _typeDisplayPanel.Children.Add(_automationTypeDisplay);
                }

                return _typeDisplayPanel;
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A DataType change also refreshes the derived display text, which has no model change
            // of its own.
            if (propertyName == nameof(Literal.DataType))
            {
                // Update bindings
                NotifyPropertyChanged(propertyName);
                NotifyPropertyChanged(nameof(AutomationTypeDisplayText));
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
            {
                // Create shared state
                var automationTypeSelectionCommandState = AutomationTypeCommandSelectionStateHelpers.CreateCommonAutomationTypeSelectionCommandStateFromSolvaNia(
                    context.Selection.OfType<AutomationRefnumLiteralViewModel>().Select(v => v.Literal.DataType));

                context.Add(AutomationTypeSelectionCommands.AutomationLibrariesComboCommand.SetParameter(automationTypeSelectionCommandState));
                context.Add(AutomationTypeSelectionCommands.AutomationTypesComboCommand.SetParameter(automationTypeSelectionCommandState));
                context.Add(AutomationTypeSelectionCommands.AutomationTypesInterfaceComboCommand.SetParameter(automationTypeSelectionCommandState));
            }
        }
    }
}
