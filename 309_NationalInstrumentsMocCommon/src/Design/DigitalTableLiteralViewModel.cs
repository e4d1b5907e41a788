/*
 * Presents a digital table literal on the diagram and also produces its XAML form. The constructor
 * registers the view model as an observer of the literal's digital-table behavior element. Content
 * builds one DigitalTableLiteralView, bound two-way to this view model's Data and scaled by the
 * editor zoom. Generate builds a matching markup tree for XAML output without creating a live
 * view.
 */
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel of a DigitalTableLiteral.
    /// </summary>
    public class DigitalTableLiteralViewModel : DigitalWaveformLiteralBaseViewModel, ILiteralModelXamlGeneratorHelper
    {
        private DigitalTableLiteralView _digitalTable;

        /// <summary>
        /// Creates a new instance of the <see cref="DigitalTableLiteralViewModel"/>.
        /// </summary>
        /// <param name="literal">Literal element used to create the runtime data instances.</param>
        public DigitalTableLiteralViewModel(ILiteralModel literal) : base(literal)
        {
            // Only the first IDigitalTableBehavior service is used, and only when it is an
            // Element; with none, or a non-Element, no observer is added and no change
            // notifications from that data reach this view model.
            Element? data = literal.QueryService<IDigitalTableBehavior>().FirstOrDefault() as Element;
            if (data != null)
            {
                NotificationManager.AddObserver(data, this);
            }
        }

        /// <inheritdoc />
        public override object Content
        {
            get
            {
                // The view is built on the first read and cached, so every later read returns the
                // same instance with the same bindings.
                if (_digitalTable == null)
                {
                    _digitalTable = new DigitalTableLiteralView();
                    // This binding uses this view model as its Source, so "Data" resolves here
                    // rather than against the view's DataContext.
                    _digitalTable.SetBinding(DigitalTable.DigitalDataProperty,
                        new Binding("Data") { Source = this, Mode = BindingMode.TwoWay });
                    // ScaleFactor follows DocumentEditor.WindowZoom, so the grid rescales whenever
                    // the editor zoom changes.
                    _digitalTable.SetBinding(VirtualizedGrid.ScaleFactorProperty,
                        new Binding("WindowZoom") { Source = DocumentEditor });
                }

                return _digitalTable;
            }
        }

        /// <inheritdoc />
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // The returned root is the stock nine-grid background element, with the table element
            // nested inside it as content.
            TypelessXamlElement XElementStockBackground = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
            TypelessXamlElement XDigitalTableLiteralElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(DigitalTableLiteralView));

            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(XDigitalTableLiteralElement, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);
            // With a null valueBinding the DigitalData attribute is left out, so the generated
            // table carries no data binding.
            if (valueBinding != null)
            {
                XDigitalTableLiteralElement.AttributePropertyValues.Add(new NameWithNamespace("DigitalData", string.Empty), valueBinding);
            }
            XElementStockBackground.ContentObjects.Add(XDigitalTableLiteralElement);

            return XElementStockBackground;
        }
    }
}
