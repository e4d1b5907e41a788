using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using PFTypes = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// ViewModel for automation refnums. This class handles the generation of the literal display for automation
    /// refnums, and adds the automation type selection commands to the configuration pane.
    /// This model doesn't handle updating the display of the automation type representation as the configuration
    /// panel handles that.
    /// ComplexLiteralViewModels are hosted in an arraysurface.
    /// </summary>    
    internal class AutomationRefnumLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        /// <summary>
        /// Display for automation type.
        /// </summary>
        private Panel _typeDisplayPanel;

        /// <summary>
        /// The automation type display textbox.
        /// </summary>
        private TransactedTextBox _automationTypeDisplay;

        public AutomationRefnumLiteralViewModel(MocCommon.SourceModel.ILiteralModel literal)
        : base(literal)
        {
        }

        /// <summary>
        /// For automatic array resizing. For automationrefnums we do not show the sizing grip at this time.
        /// </summary>
        public override bool ResizableInsideArray => false;

        /// <summary>
        /// Creates the string for the automation type display textbox.
        /// </summary>
        public string AutomationTypeDisplayText
        {
            get
            {
                // If we are a generic refnum, show nothing in the display.
                if (Literal.DataType == PFTypes.GenericRefnum)
                {
                    return string.Empty;
                }

                string name = Literal.DataType.GetUserDefinedName();
                string interfaceName = Literal.DataType.GetNameOfFirstInterface();
                // The interface name is appended only when there is one. For example, a type named
                // "Application" with interface "_Application" shows as "Application:_Application".
                if (!string.IsNullOrWhiteSpace(interfaceName))
                {
                    name = name + ":" + interfaceName;
                }

                return name;
            }
        }      

        #region ILiteralModelXamlGeneratorHelper.Members

        /// <summary>
        /// Generates an ArraysurfaceElement based off the typeless array element.
        /// This method leaves out the error indicator on the array element.
        /// </summary>
        /// <param name="valueBinding">The dynamic binding attached to the element.</param>
        /// <returns>The output ArrayLiteralElement.</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // The generated element contains only the text box and has no error indicator.
            TypelessXamlElement arrayLiteralElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(MocCommon.Design.ArrayLiteralElementStockNineGridBackgroundView));

            // Textbox element
            TypelessXamlElement textbox = XamlGenerationHelper.CreateTypelessElementForType(typeof(TransactedTextBox));

            // Add the markup extension
            if (valueBinding != null)
            {
                textbox.AttributePropertyValues.Add(new NameWithNamespace("Text", string.Empty), valueBinding);
            }

            arrayLiteralElement.ContentObjects.Add(textbox);

            return arrayLiteralElement;
        }

        #endregion

        #region LiteralViewModel Members

        /// <summary>
        /// This Template for automation refnum literalviewmodels is not a smooth grid and it hosts editing elements.
        /// </summary>
        public override object Content
        {
            get
            {
                // If on creation, create the type display.
                if (_typeDisplayPanel == null)
                {
                    CreateTypeDisplay();
                }

                return _typeDisplayPanel;
            }
        }

        /// <summary>
        /// Notifies the view model of a property change on the model.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">The name of the property being changed.</param>
        /// <param name="transactionItem">The current transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Both notifications are needed. The Text binding reads AutomationTypeDisplayText,
            // which is derived from DataType and would otherwise go stale.
            if (propertyName == "DataType")
            {
                NotifyPropertyChanged(propertyName);
                NotifyPropertyChanged(nameof(AutomationTypeDisplayText));
            }
        }

        #endregion

        #region Class Member(s)

        /// <summary>
        /// Creates the Type Display element, a read-only textbox showing the automation type.
        /// </summary>
        private void CreateTypeDisplay()
        {
            _typeDisplayPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
            };

            _automationTypeDisplay = new TransactedTextBox();
            // The box is read-only because the automation type is changed through the
            // configuration pane commands, not by typing.
            _automationTypeDisplay.IsReadOnly = true;
            _automationTypeDisplay.Margin = LiteralLayoutData.NumericTextContentMargin;
            _automationTypeDisplay.TextBrush = PlatformBrushes.Text;
            // The binding path is resolved against the DataContext, which is expected to be this
            // view model. The path must match the property name exactly, since a misspelled path
            // fails silently.
            _automationTypeDisplay.SetBinding(
                TextBox.TextProperty,
                new Binding("AutomationTypeDisplayText") { Mode = BindingMode.OneWay });
            // Focus on the text box is mirrored to the view model so the literal counts as focused
            // while its display has keyboard focus.
            _automationTypeDisplay.GotFocus += (sender, e) =>
            {
                IsFocused = true;
            };
            _automationTypeDisplay.LostFocus += (sender, e) =>
            {
                IsFocused = false;
            };
            _typeDisplayPanel.Children.Add(_automationTypeDisplay);
        }

        #endregion

        #region Context Menu Commands

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
            {
                // One shared state is built from the data types of every selected refnum literal,
                // so the three combo boxes show and edit the same selection.
                AutomationTypeSelectionCommandState state = AutomationTypeCommandSelectionStateHelpers
                    .CreateCommonAutomationTypeSelectionCommandStateFromSolvaNia(
                        context.Selection.OfType<AutomationRefnumLiteralViewModel>().Select(v=> v.Literal.DataType));
                context.Add(AutomationTypeSelectionCommands.AutomationLibrariesComboCommand.SetParameter(state));
                context.Add(AutomationTypeSelectionCommands.AutomationTypesComboCommand.SetParameter(state));
                context.Add(AutomationTypeSelectionCommands.AutomationTypesInterfaceComboCommand.SetParameter(state));
            }
        }
        
        #endregion
    }
}
