/*
 * Design-time view model for the digital table control. CreateView builds a DigitalTable and wires
 * it through InitializeView, which hooks data-change and unload events and binds the grid's scale
 * factor to the editor zoom. Model values reach the view through SetProperty, which handles
 * DigitalData and IsReadOnly and passes every other property to the base class. User edits go the
 * other way: the DigitalDataChanged handler copies the view's DigitalData into the model inside a
 * transaction.
 */
using System.Windows;
using System.Windows.Data;

using NationalInstruments;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// DigitalTableViewModel provides the design-time functionality for the DigitalTable control.
    /// </summary>
    public class DigitalTableViewModel : NationalInstruments.PanelCommon.Design.PanelControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the DigitalTableViewModel class.
        /// </summary>
        /// <param name="model">Model from which the ViewModel gets initialized.</param>
        public DigitalTableViewModel(NationalInstruments.SourceModel.Element model) : base(model)
        {
        }
        
        /// <inheritdoc/>
        public override object CreateView()
        {
            var view = new DigitalTable();
            // InitializeView is virtual and takes any DigitalTable, so a derived view model can
            // build its own DigitalTable-derived view and reuse this wiring.
            InitializeView(view);
            return view;
        }
        
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(DigitalTableViewModel), "Resources/FrontPanel/NeutralDigitalTable"); }
        }

        /// <summary>
        /// Perform initial set up of the DigitalTable control.
        /// </summary>
        /// <param name="view">The DigitalTable view.</param>
        protected virtual void InitializeView(DigitalTable view)
        {
            // Synchronize the value during runtime.
            view.DigitalDataChanged += this.DigitalTableOnDigitalDataChanged;
            view.Unloaded += this.ViewOnUnloaded;
            
            // Binding ScaleFactor to the editor's WindowZoom keeps the grid scaled along with the
            // document zoom.
            view.SetBinding(VirtualizedGrid.ScaleFactorProperty, new Binding("WindowZoom") { Source = DocumentEditor });
        }

        private void ViewOnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var digitalTable = (DigitalTable)sender;
            // The handler removes itself on the first unload, so it runs once for each
            // InitializeView call.
            digitalTable.Unloaded -= ViewOnUnloaded;
        }

        /// <inheritdoc/>
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            var digitalTable = ProxiedElement as DigitalTable;
            
            switch (identifier.Name)
            {
                case "DigitalData":
                {
                    digitalTable.DigitalData = (DigitalWaveform)value;
                    break;
                }
                
                case "IsReadOnly":
                {
                    // At design time the read-only state is shown as a render indicator on the
                    // control instead of being applied to it.
                    ViewAppearance.SetRenderIndicator(digitalTable, (bool) value);
                    break;
                }

                default:
                {
                    base.SetProperty(identifier, value);
                    break;
                }
            }
        }

        private void DigitalTableOnDigitalDataChanged(object sender, ValueChangedEventArgs<object> eventArgs)
        {
            // Only changes whose source is the user are written back to the model. Other changes
            // are ignored, and so is any change while Model is null.
            if (eventArgs.Source == PropertyChangeSource.User && Model != null)
            {
                using (var transaction = Model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.User))
                {
                    (Model as NationalInstruments.Controls.SourceModel.DigitalViewerModelBase).DigitalData = ((DigitalTable)ProxiedElement).DigitalData;
                    // Committing records the new waveform as a single user transaction named
                    // "Update value".
                    transaction.Commit();
                }
            }
        }
    }
}
