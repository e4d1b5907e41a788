using NationalInstruments;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Provides the design-time functionality for the DigitalWaveformViewer control.
    /// </summary>
    public class DigitalWaveformViewerViewModel : DigitalTableViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalWaveformViewerViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public DigitalWaveformViewerViewModel(NationalInstruments.SourceModel.Element model) : base(model)
        {
        }
        
        /// <inheritdoc/>
        public override object CreateView()
        {
            var view = new DigitalWaveformViewer();
            InitializeView(view);
            return view;
        }
                
        /// <inheritdoc/>
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            // A hard cast: this fails loudly if the proxied element is not a
            // DigitalWaveformViewer.
            var digitalViewer = (DigitalWaveformViewer)ProxiedElement;

            switch (identifier.Name)
            {
                case "IsReadOnly":
                {
                    // Control surface property (IsReadOnly) is false during design time. Set the rendering indicator instead.
                    digitalViewer.IsReadOnly = false;
                    // The indicator carries the read-only look while the control itself stays
                    // editable.
                    ViewAppearance.SetRenderIndicator(digitalViewer, (bool) value);
                    break;
                }

                default:
                {
                    // All other properties, including DigitalData, fall through to the
                    // DigitalTable handling.
                    base.SetProperty(identifier, value);
                    break;
                }
            }
        }
    }
}
