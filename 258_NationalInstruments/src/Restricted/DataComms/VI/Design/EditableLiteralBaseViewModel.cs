/*
 * Gives a literal on the diagram an editable text box as its content and can also emit matching
 * XAML for showing the literal inside an array. The box is built on first read of Content and then
 * reused. Its Text is bound two-way to the literal's Data through RefnumToStringConverter.
 * Resizing depends on the model's ISizeToContentModel service: ResizeDirections and ViewSizeMode
 * both follow Resizable. A new, non-pasted placement or a double click on the element itself both
 * lead to FocusEdit, which focuses the box and selects its text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// A LiteralViewModel that allows editing of a text box.
    /// </summary>
    internal abstract class EditableLiteralBaseViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        /// <summary>
        /// Stays null until Content is first read; FocusEdit reads it through lambdas, so it sees
        /// the box once it exists.
        /// </summary>
        private TransactedTextBox _content;

        protected EditableLiteralBaseViewModel(ILiteralModel literal) : base(literal) { }

        /// <summary>
        /// Determines if the element can be resized.
        /// </summary>
        public override bool Resizable
        {
            get
            {
                // QueryService may yield no services; FirstOrDefault then gives null and
                // base.Resizable decides. For example, a service with SizeToContent false returns
                // true, while SizeToContent true falls through to the base.
                var sizeToContent = Model.QueryService<ISizeToContentModel>().FirstOrDefault();

                if (sizeToContent != null && (!sizeToContent.SizeToContent))
                {
                    return true;
                }
                return base.Resizable;
            }
        }

        /// <summary>
        /// Inside an array the element can be resized whatever the size-to-content setting is.
        /// </summary>
        public override bool ResizableInsideArray
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the resizable directions.
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // If Resizable is true (for example, SizeToContent is off), all directions are
                // allowed; otherwise none.
                return Resizable ? ResizeDirections.All : ResizeDirections.None;
            }
        }


        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>
        /// The element's primary content. (A text box.)
        /// </value>
        public override object Content
        {
            get
            {
                if (_content == null)
                {
                    _content = new TransactedTextBox();
                    // Two-way, so text typed in the box is converted back and written into the
                    // literal's Data.
                    _content.SetBinding(TextBox.TextProperty, new Binding("Data") { Mode = BindingMode.TwoWay, Converter = new RefnumToStringConverter() });
                    // Source = this binds wrapping to this view model's TextWrapping, not to the
                    // data context.
                    _content.SetBinding(TextBox.TextWrappingProperty, new Binding("TextWrapping") { Source = this });

                    _content.TextBrush = PlatformBrushes.Text;
                    _content.Margin = LiteralLayoutData.TextContentMargin;

                    // Keeps IsFocused in step with keyboard focus on the box, setting it on
                    // GotFocus and clearing it on LostFocus.
                    _content.GotFocus += ((sender, e) =>
                    {
                        IsFocused = true;
                    });

                    _content.LostFocus += ((sender, e) =>
                    {
                        IsFocused = false;
                    });

                    _content.UseFormBehavior = true; //editable
                    // Single-line entry: Return is not taken as text, vertical scrolling appears
                    // only when needed, and horizontal scrolling stays hidden.
                    _content.AcceptsReturn = false;
                    _content.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    _content.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                return _content;
            }
        }


        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                // Both dimensions may be sized when Resizable is true, none otherwise, so this
                // matches ResizeDirections.
                return !Resizable ? ViewSizeMode.None : ViewSizeMode.Both;
            }
        }

        public override void Placed(PlacementReleaseEventArgs args)
        {
            base.Placed(args);
            // The base handler runs first; a pasted element or any other status does not take edit
            // focus.
            if (args.Status == PlacementStatus.Placed && !args.IsPaste) //Newly placed
            {
                FocusEdit();
            }
        }

        /// <summary>
        /// If a child such as the text box is the original source, nothing happens here.
        /// </summary>
        protected override void HandleDoubleClick(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // only handle double click if the event originated from us
            bool focusOnSelf = object.Equals(e.OriginalSource, View.Visual);
            if (focusOnSelf)
            {
                FocusEdit();
            }
        }

        private void FocusEdit()
        {
            // Both lambdas read the field when they are invoked, so they act on the box that
            // Content created.
            this.BeginFocusEdit(() => _content, () =>
            {
                _content.Focus();
                // Selecting everything lets the first keystroke replace the current value.
                _content.SelectAll();
            });
        }

        /// <summary>
        /// Builds a typeless XAML tree with an ArrayLiteralElementStockNineGridBackgroundView as
        /// root. The root holds a Resources dictionary with the converter, a Height taken from this
        /// view model at call time, and a TransactedTextBox child. Unlike the live Content box,
        /// this box has AcceptsReturn set to true.
        /// </summary>
        public virtual TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            TypelessXamlElement arrayLiteralElement = XamlGenerationHelper.CreateTypelessElementForType(
                typeof(ArrayLiteralElementStockNineGridBackgroundView));

            var textBox = XamlGenerationHelper.CreateTypelessElementForType(typeof(TransactedTextBox));
            textBox.AttributePropertyValues.Add(new NameWithNamespace("Margin", string.Empty), LiteralLayoutData.TextContentMargin);
            textBox.AttributePropertyValues.Add(new NameWithNamespace("UseFormBehavior", string.Empty), true);
            textBox.AttributePropertyValues.Add(new NameWithNamespace("AcceptsReturn", string.Empty), true);
            textBox.AttributePropertyValues.Add(new NameWithNamespace("VerticalScrollBarVisibility", string.Empty), ScrollBarVisibility.Auto);
            textBox.AttributePropertyValues.Add(new NameWithNamespace("HorizontalScrollBarVisibility", string.Empty), ScrollBarVisibility.Hidden);

            //create @Resource tag
            var resourcesPropertyElement = new NameWithNamespace("Resources", arrayLiteralElement.ParsedType.Namespace);
            // ResourceDictionary sits in the WPF presentation namespace, while Key uses the XAML
            // language namespace (x:Key).
            var resourceDictionary = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
            var converterXamlElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(RefnumToStringConverter));
            converterXamlElement.AttributePropertyValues.Add(new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml"), "RefnumConverter");
            resourceDictionary.ContentObjects.Add(converterXamlElement);
            arrayLiteralElement.ElementPropertyValues.Add(resourcesPropertyElement, resourceDictionary);

            arrayLiteralElement.AttributePropertyValues.Add(new NameWithNamespace("Height", string.Empty), Height);

            //Create the value that binds to Data of Array
            if (valueBinding != null)
            {
                // The caller's valueBinding is changed in place: its Converter becomes a
                // StaticResource lookup of "RefnumConverter", which must match the key added
                // above. With a null valueBinding, the box gets no Text attribute.
                MarkupExtension staticResourceExtension = new MarkupExtension { Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
                staticResourceExtension.Properties["ResourceKey"] = "RefnumConverter";
                valueBinding.Properties["Converter"] = staticResourceExtension;
                textBox.AttributePropertyValues.Add(new NameWithNamespace("Text", string.Empty), valueBinding);
            }

            arrayLiteralElement.ContentObjects.Add(textBox);

            return arrayLiteralElement;
        }
    }
}
