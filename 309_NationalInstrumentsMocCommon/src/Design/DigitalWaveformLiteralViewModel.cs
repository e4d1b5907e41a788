/*
 * Presents a digital waveform literal on the diagram and produces its XAML form, in the same way
 * as the digital table view model but with DigitalWaveformLiteralView and
 * IDigitalWaveformBehavior. Construction subscribes the view model to the waveform behavior
 * element. The first read of Content creates and caches the view and binds it to Data and to the
 * editor zoom. Generate wraps a waveform element in the stock background for markup output.
 */
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel of a DigitalWaveformLiteral.
    /// </summary>
    public class DigitalWaveformLiteralViewModel : DigitalWaveformLiteralBaseViewModel, ILiteralModelXamlGeneratorHelper
    {
        private DigitalWaveformLiteralView _digitalWaveform;

        /// <summary>
        /// Creates a new instance of the <see cref="DigitalWaveformLiteralViewModel"/>.
        /// </summary>
        /// <param name="literal">Literal element used to create the runtime data instances.</param>
        public DigitalWaveformLiteralViewModel(ILiteralModel literal) : base(literal)
        {
            // Only the first IDigitalWaveformBehavior service is observed, and only if it is an
            // Element; otherwise no observer is registered.
            Element? data = literal.QueryService<IDigitalWaveformBehavior>().FirstOrDefault() as Element;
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
                // Created lazily on first access and reused afterwards, so the bindings are set
                // only once.
                if (_digitalWaveform == null)
                {
                    _digitalWaveform = new DigitalWaveformLiteralView();
                    // The binding names this view model as its Source, so "Data" resolves here
                    // rather than through the view's DataContext; TwoWay lets edits in the table
                    // flow back to Data.
                    _digitalWaveform.SetBinding(DigitalTable.DigitalDataProperty,
                        new Binding("Data") { Source = this, Mode = BindingMode.TwoWay });
                    // Binding ScaleFactor to the editor's WindowZoom keeps the waveform grid in
                    // step with the document zoom.
                    _digitalWaveform.SetBinding(VirtualizedGrid.ScaleFactorProperty,
                        new Binding("WindowZoom") { Source = DocumentEditor });
                }

                return _digitalWaveform;
            }
        }

        /// <inheritdoc />
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            TypelessXamlElement XElementStockBackground = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
            // This element is nested inside the background element, and that background is what
            // the method returns.
            TypelessXamlElement XDigitalWaveformLiteralElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(DigitalWaveformLiteralView));

            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(XDigitalWaveformLiteralElement, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);
            // A null valueBinding leaves DigitalData unset in the generated markup.
            if (valueBinding != null)
            {
                XDigitalWaveformLiteralElement.AttributePropertyValues.Add(new NameWithNamespace("DigitalData", string.Empty), valueBinding);
            }
            XElementStockBackground.ContentObjects.Add(XDigitalWaveformLiteralElement);

            return XElementStockBackground;
        }
    }
}
