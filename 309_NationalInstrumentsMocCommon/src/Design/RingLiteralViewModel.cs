using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using System.Globalization;


namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides methods to support manipulation of the ring literal using the model.
    /// </summary>
    public class RingLiteralViewModel : SelectorLiteralViewModel
    {
        /// <summary>
        /// Binding path used both for the live control binding and for the strip XAML binding, so
        /// the two stay in step with the control's property name.
        /// </summary>
        static readonly string TextConverterPropertyName = nameof(SelectorConstantControl.TextConverter);
        /// <summary>
        /// Model property name compared by string; if the model's formatter property is renamed,
        /// the text converter stops refreshing.
        /// </summary>
        static readonly string ValueFormatterPropertyName = "ValueFormatter";

        private readonly RingBehavior _ringModel;

        /// <inheritdoc />
        public override Thickness ContentMargin => new Thickness(5d, 1d, 5d, 1d);

        /// <summary>Initializes a new instance of the <see cref="RingLiteralViewModel"/> class.</summary>
        /// <param name="literal">The literal model that this view model represents.</param>
        public RingLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            // Null when the literal's behavior is not a RingBehavior; AllowUndefinedValueEntry and
            // GenerateAdditionalData dereference it without a check.
            _ringModel = ((Literal)literal).ModelBehavior as RingBehavior;
            if (_ringModel != null)
            {
                // Adds a user-defined entry that shows the null display value, so a ring literal
                // always offers it in its list.
                BackingCollection.Add(new SelectorInfo(SelectorConstantControl.DisplayValueForNull, null, false)
                {
                    IsUserDefined = true
                });
            }
        }

        /// <inheritdoc />
        public override bool AllowUndefinedValueEntry => _ringModel.AllowUndefinedValueEntry;

        /// <inheritdoc />
        public override string ForegroundResourcePath => FixedLiteralForegroundResourcePath;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    var dataTypeCommand = LiteralCommands.RingLiteralDataTypeCommand;
                    context.AddTypePicker(dataTypeCommand);
                    context.AddDropDownHeaderTypePicker(dataTypeCommand);
                }

                using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                {
                    // The items editor is offered only for a single selection, since it edits one
                    // literal's values.
                    if (((ICommandVisualFactoryContext)context).Selection.HasExactly(1))
                    {
                        context.Add(EditSelectorValuesCommand, SelectorItemsEditorVisualFactory.ForConfigurationPane);
                    }
                    context.Add(LiteralCommands.AllowUndefinedValueEntryCommand, CheckBoxFactory.ForConfigurationPane);

                    using (context.AddGroup(LiteralCommands.UnlabeledValuesSubgroupCommand))
                    {
                        LiteralCommands.AddDisplayDigitsContent(context);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Add contextual commands to literal only if it is not linked to a type definition.
            // This happens when the ring literal is directly in the compile tree (not on the block pane) or it's the public state machine.
            if (!TypeDefinitionHelpers.IsConnectedToTypeDefinition(Model as Element) &&
                args.Selection.OfType<SelectorLiteralViewModel>().Any() &&
                args.CurrentKeywords.Contains((BindingKeyword)"Editing"))
            {
                args.AddContextMenuTypePicker(LiteralCommands.RingLiteralDataTypeCommand, EditSite);
            }
        }

        /// <summary>
        /// Notifies the view model that a property value for the model element has changed.
        /// </summary>
        /// <param name="modelElement">The element whose property value has changed.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="transactionItem">If null then the change was not caused by a transaction.  If not null then
        /// transactionItem.Change contains information about the change and (in the case of an undo/redo) and
        /// transactionItem.Transaction contains information about the transaction.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Raised before the base handling so controls bound to the text converter refresh when
            // the formatter changes.
            if (propertyName == ValueFormatterPropertyName)
            {
                NotifyPropertyChanged(TextConverterPropertyName);
            }
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Gets the value formatter of the ring model.
        /// </summary>
        public override ValueFormatter GetFormatter()
        {
            // Falls back to the base formatter when the ring behavior is missing or is not
            // numeric.
            var model = _ringModel as INumericModel;
            if (model != null)
            {
                // We rely on the value being saved in (number type + format) format, which is what the ValueFormatterConversion.ConvertTo() does.
                var styleString = model.GetViewNumericValueFormatter();
                // ConvertFrom expects the style string in number type plus format form; another
                // shape makes this conversion fail.
                return (ValueFormatter)new ValueFormatterConverter().ConvertFrom(styleString);
            }

            return base.GetFormatter();
        }

        /// <inheritdoc />
        protected override void SetupView(SelectorConstantControl control)
        {
            base.SetupView(control);
            // Binds to this view model's text converter so formatter changes reach the control
            // through the property notification.
            control.SetBinding(SelectorConstantControl.TextConverterProperty, new System.Windows.Data.Binding(TextConverterPropertyName));
        }

        /// <inheritdoc />
        protected override void GenerateAdditionalData(TypelessXamlElement selectorXaml)
        {
            const string presentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

            // Strip XAML carries the undefined-value setting so the array element control behaves
            // like this literal.
            selectorXaml.AttributePropertyValues.Add(AllowUndefinedValueEntryPropertyName, _ringModel.AllowUndefinedValueEntry);

            // To add the {Binding ArrayLiteralControl.ViewModel.TextConverter, RelativeSource={RelativeSource Self}} to strip xaml

            string pathFormat = $"({{0}}:{nameof(ArrayLiteralControl)}.{nameof(ArrayLiteralControl.ViewModel)}).{TextConverterPropertyName}";
            string arrayLiteralControlNamespace = typeof(ArrayLiteralControl).GetXmlnsFromType();
            // The namespace prefix is only known when the XAML is written, so the path is built
            // from the prefix dictionary at that time.
            var bindingPath = NamespaceQualifiedValue.Create(
                (Dictionary<string, string> dict) => string.Format(CultureInfo.InvariantCulture, pathFormat, dict[arrayLiteralControlNamespace]),
                new string[] { arrayLiteralControlNamespace });
            var bindingMarkup = new MarkupExtension { Name = new NameWithNamespace("Binding", presentationNamespace) };
            bindingMarkup.Properties["Path"] = bindingPath;

            var relativeSourceMarkup = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", presentationNamespace) };
            relativeSourceMarkup.Properties["Mode"] = "Self";
            // RelativeSource Self makes the binding resolve through the element's own attached
            // ArrayLiteralControl view model.
            bindingMarkup.Properties["RelativeSource"] = relativeSourceMarkup;

            // Empty namespace writes the property as an unqualified attribute on the selector
            // element.
            selectorXaml.AttributePropertyValues.Add(new NameWithNamespace(TextConverterPropertyName, string.Empty), bindingMarkup);
        }
    }
}
