using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using System;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for a class specifier literal
    /// </summary>
    public class ClassSpecifierLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        private RenderedTextElement _classSpecifierLiteralDisplay;

        /// <summary>
        /// Initializes an instance of <see cref="ClassSpecifierLiteralViewModel"/>
        /// </summary>
        /// <param name="model">The class specifier literal model</param>
        public ClassSpecifierLiteralViewModel(ILiteralModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the main content for the view
        /// </summary>
        public override object Content
        {
            get
            {
                // The element is built once and then reused, so the binding below is attached only
                // once and later reads return the same instance.
                if (_classSpecifierLiteralDisplay == null)
                {
                    _classSpecifierLiteralDisplay = new RenderedTextElement()
                    {
                        Margin = new Thickness(25, 0, 5, 0),
                        TextTrimming = SMTextTrimming.CharacterEllipsis,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Center,
                    };

                    Binding classBinding = new Binding("DataType");
                    classBinding.Converter = new ControlReferenceValriTorToDisplayNameConverter();
                    // The source is this view model, so the text follows DataType whenever it
                    // changes.
                    classBinding.Source = this;

                    _classSpecifierLiteralDisplay.SetBinding(RenderedTextElement.TextProperty, classBinding);
                }
                return _classSpecifierLiteralDisplay;
            }
        }

        /// <summary>
        /// Resizing is always allowed inside an array, regardless of the Resizable check used for
        /// ResizeDirections.
        /// </summary>
        public override bool ResizableInsideArray=>true;

        /// <summary>
        /// Gets the resize directions for this view model
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // A literal that is not resizable reports no directions, even though both axes are
                // allowed otherwise.
                if (!Resizable)
                {
                    return ResizeDirections.None;
                }

                return ResizeDirections.Vertical | ResizeDirections.Horizontal;
            }
        }

        /// <summary>
        /// Gets the render data to use when displaying this constant
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                ViewModelImageData classSpecifierData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, LocalizationHelpers.NotLocalized("Designer/Resources/BlockDiagram/ClassSpecifierConstant")),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = System.Windows.Media.Stretch.Fill,
                };

                yield return classSpecifierData;

                // The type definition image is yielded after the stretched background, so it
                // always comes second in the render data. It appears only when the element is
                // connected to a type definition.
                if (Element.IsConnectedToTypeDefinition())
                {
                    yield return CreateTypeDefinitionViewModelImageData(this);
                }
            }
        }

        /// <summary>
        /// Generates creation code for this element, using the values from the base class.
        /// </summary>
        /// <param name="valueBinding">The binding to use as the value</param>
        /// <returns>The element</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            TypelessXamlElement arrayLiteralStockElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));

            TypelessXamlElement display = XamlGenerationHelper.CreateTypelessElementForType(typeof(RenderedTextElement));

            ControlReferenceValriTorToDisplayNameConverter converter = new ControlReferenceValriTorToDisplayNameConverter();
            // Unlike the live binding in Content, the converter runs once here. The generated
            // markup holds the class name as it was at generation time.
            display.AttributePropertyValues.Add(new NameWithNamespace("Text", String.Empty), converter.Convert(DataType));
            display.AttributePropertyValues.Add(new NameWithNamespace("TextTrimming", String.Empty), SMTextTrimming.CharacterEllipsis);
            // These display settings mirror the ones in Content: a 25 left and 5 right margin and
            // ellipsis trimming (the rendered text element draws one line, unpadded). Keep the two in step so array cells look
            // like the standalone constant.
            display.AttributePropertyValues.Add(new NameWithNamespace("Margin", String.Empty), new Thickness(25, 0, 5, 0));
            display.AttributePropertyValues.Add(new NameWithNamespace("HorizontalAlignment", String.Empty), HorizontalAlignment.Stretch);
            display.AttributePropertyValues.Add(new NameWithNamespace("VerticalAlignment", String.Empty), VerticalAlignment.Center);

            // The text element is the only content placed over the stock array nine-grid
            // background.
            arrayLiteralStockElement.ContentObjects.Add(display);

            return arrayLiteralStockElement;
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Confirm not a pane item. The handler can create duplicate menu items.
            if (!(Element.IsConnectedToTypeDefinition()) && args.ViewModelSource == this)
            {
                // Class selection is offered only when the literal is not tied to a type
                // definition, and only when the event came from this view model itself.
                ControlClassSelectionCommands.AddContextMenuContentForClassSpecifierLiteral(args);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The configuration pane adds class selection without the type definition check used
            // for the context menu.
            ControlClassSelectionCommands.AddConfigurationPaneContentForClassSpecifierLiteral(context);
        }
    }
}
