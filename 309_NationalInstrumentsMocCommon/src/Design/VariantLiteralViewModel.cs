using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using Resources = NationalInstruments.MocCommon.Resources;
using CurrentCulture = System.Globalization.CultureInfo;
using LocalizedStrings = NationalInstruments.MocCommon.Resources;
using System.Windows.Data;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents the ViewModel for a variant constant.
    /// </summary>
    public class VariantLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        private Panel _variantContainer;
        private TransactedTextBox _textBox;

        /// <summary>
        /// Creates a new VariantLiteralData.
        /// </summary>
        /// <param name="literal">The backing model.</param>
        public VariantLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            // The view model watches the behavior element so changes to ShowData or ShowInnerType
            // reach ModelPropertyChanged.
            var variantBehavior = literal.QueryService<IVariantBehavior>();
            var variantBehaviorElement = variantBehavior.FirstOrDefault() as Element;
            
            if (variantBehaviorElement != null)
            {
                NotificationManager.AddObserver(variantBehaviorElement, this);
            }
        }

        /// <summary>
        /// Render data of the control.
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                yield return this.GetFixedLiteralBackgroundImageData();
                yield return this.GetFixedLiteralForegroundImageData();
                // The plain content image is drawn only when neither data nor type is shown, since
                // otherwise the text box fills the constant.
                if (!VariantModel.ShowData && !VariantModel.ShowInnerType)
                {
                    yield return this.GetContentImageData(CreatedWithFacade);
                }

                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    yield return TypeDefinitionImageData;
                }
            }
        }

        /// <summary>
        /// Gets path of the foreground resource.
        /// </summary>
        public override string ForegroundResourcePath
        {
            get { return FixedLiteralForegroundResourcePath; }
        }

        /// <summary>
        /// IconResourceUri implementation
        /// </summary>
        protected override ResourceUri IconResourceUri
        {
            get
            {
                var baseName = (Model as Literal).GetLiteralResourceBaseName();
                const string path = @"Resources/Diagram/Constants/";
                // The result combines the fixed folder path with the constant's base name.
                return new ResourceUri(typeof(MocCommonResource), path + baseName);
            }
        }

        /// <summary>
        /// Returns the Variant Model
        /// </summary>
        public VariantBehavior VariantModel
        {
            // Read each time rather than cached; the members that use it assume a VariantBehavior
            // is present.
            get { return Literal.QueryService<VariantBehavior>().FirstOrDefault(); }
        }

        /// <summary>
        /// Gets a value indicating whether this VM can be resized when hosted within an array literal.
        /// </summary>
        /// <value><c>true</c> if resizable inside array; otherwise, <c>false</c>.</value>
        public override bool ResizableInsideArray
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this data type can be resized by the user.
        /// </summary>
        public override bool Resizable
        {
            get
            {
                var model = Model.QueryService<ISizeToContentModel>().FirstOrDefault();
                
                // Turning off size-to-content always makes the constant resizable; otherwise the
                // base decides.
                if (model != null && !model.SizeToContent)
                {
                    return true;
                }

                return base.Resizable;
            }
        }

        /// <summary>
        /// Gets the resize directions.
        /// </summary>
        /// <value>The resize directions.</value>
        public override ResizeDirections ResizeDirections
        {
            get { return Resizable ? ResizeDirections.All : ResizeDirections.None; }
        }

        /// <summary>
        /// Gets the View SizeMode.
        /// </summary>
        /// <value>The View SizeMode.</value>
        public override ViewSizeMode ViewSizeMode
        {
            get { return Resizable ? ViewSizeMode.UserResizable : ViewSizeMode.AutoSize; }
        }

        /// <summary>
        /// Generates xaml for custom element in constant visual
        /// </summary>
        /// <param name="valueBinding">Binding to literal.</param>
        /// <returns>XamlElement for constant visual.</returns>
        public virtual TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // stock background
            TypelessXamlElement background = 
                XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));

            var textBox = 
                XamlGenerationHelper.CreateTypelessElementForType(typeof(TransactedTextBox));

            // reduce the margin a little, since there is a trailing margin to handle the XArray 
            // border overlapping the literal
            float xArrayRightBorderOverlay =
                LiteralLayoutData.BackgroundSlicing.Right - LiteralLayoutData.BackgroundNoNubSlicing.Right;
            Thickness margin = new Thickness(
                LiteralLayoutData.TextContentMargin.Left,
                LiteralLayoutData.TextContentMargin.Top,
                LiteralLayoutData.TextContentMargin.Right - xArrayRightBorderOverlay,
                LiteralLayoutData.TextContentMargin.Bottom);

            textBox.AttributePropertyValues.Add(
                new 
                    NameWithNamespace(
                        "Margin", String.Empty),
                margin);
            textBox.AttributePropertyValues.Add(
                new NameWithNamespace(
                    "IsReadOnly", String.Empty),
                true);
            // Text is read once here, so the generated element holds a fixed string rather than a
            // binding.
            textBox.AttributePropertyValues.Add(
                new NameWithNamespace(
                    "Text", String.Empty), Text);
            background.ContentObjects.Add(textBox);

            return background;
        }

        /// <inheritdoc /> 
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == VariantBehavior.SizeToContentSymbol.Name)
            {
                // ViewSizeMode depends on Resizable, which depends on SizeToContent.
                NotifyPropertyChanged(nameof(ViewSizeMode));
            }

            if (propertyName == "ShowData" || propertyName == "ShowInnerType")
            {
                NotifyPropertyChanged(propertyName);
                // Text is built from ShowData and ShowInnerType, so it must be refreshed with
                // them.
                NotifyPropertyChanged(nameof(Text));
                NotifyPropertyChanged("DataSource");
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    VariantCommands.AddShowDataAndTypeContent(context);
                }
            }
        }

        /// <summary>
        /// Gets an object that contains the content data.
        /// </summary>
        /// <returns>The content data, which is a VariantConstantControl instance.</returns>
        public override object Content
        {
            get
            {
                // The container and text box are built once and reused on later reads.
                if (_variantContainer == null)
                {
                    _variantContainer = new StackPanel
                    {
                        Orientation = Orientation.Horizontal
                    };

                    _textBox = new TransactedTextBox();
                    _textBox.IsReadOnly = true;
                    _textBox.Margin = LiteralLayoutData.NumericTextContentMargin;
                    _textBox.TextBrush = PlatformBrushes.Text;
                    // The binding has no explicit source, so it resolves Text through the
                    // DataContext.
                    _textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(Text)));
                    // IsFocused mirrors the read-only text box's focus so the view model knows
                    // when the constant is being edited.
                    _textBox.GotFocus += (sender, e) => IsFocused = true;
                    _textBox.LostFocus += (sender, e) => IsFocused = false;

                    _variantContainer.Children.Add(_textBox);
                }
                return _variantContainer;
            }
        }

        /// <summary>
        /// Display string for the current literal control value.
        /// </summary>
        public string Text
        {
            get
            {
                var converter = new VariantToStringConverter();
                // The converter expects this order: data, then the show-data flag, then the
                // show-type flag.
                object[] values =
                {
                    Literal.Data, VariantModel.ShowData, VariantModel.ShowInnerType
                };
                return (string)converter.Convert(values, typeof(string), null, CurrentCulture.CurrentCulture);
            }
            // Writes are ignored; the text only follows the variant's data and flags.
            set { }
        }

        /// <summary>
        /// Called before the ContextMenu is opened so that the context menu can change it's 
        /// contents based on the state of this element.
        /// </summary>
        /// <param name="args">The args.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // The show data and show type commands are added before the base menu entries.
            VariantCommands.AddShowDataAndTypeContent(args);
            base.OnCreateContextMenu(args);
        }
    }
}
