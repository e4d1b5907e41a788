/*
 * Opens an editor window for one plot model and reports how the user closed it. The constructor
 * passes the model to _plotOptions, takes the window title from the Plot object that the model
 * proxies, and fixes the size at 450 by 400. The OK and Cancel handlers record the choice in
 * DialogOK before closing. The caller reads DialogOK once the window is gone.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.Core.Platform;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VI")]
    public partial class EditPlotDialog : BaseWindow
    {
        /// <summary>
        /// Initializess an instance of the <see cref="EditPlotDialog"/> class.
        /// </summary>
        public EditPlotDialog(XamlElement plotModel)
        {
            InitializeComponent();

            // Without a model, the Cancel handler is attached to Loaded, so the window shuts
            // itself as soon as it has loaded and reports DialogOK as false.
            if (plotModel == null)
            {
                // Close Dialog
                this.Loaded += CancelButtonClick;
                return;
            }

            _plotOptions.SetPlot(plotModel);

            // Unlike the axis and cursor dialogs, the title is read from the proxied Plot's Label
            // property rather than through a property identifier on the model.
            Plot plot = plotModel.ProxiedObject as Plot;
            this.Title = plot.Label;
            this.Width = 450;
            this.Height = 400;
        }

        /// <summary>
        /// Property indicating if user clicked the OK button.
        /// </summary>
        public bool DialogOK { get; set; }

        /// <summary>
        /// Click event handler
        /// </summary>
        /// <param name="sender">Button generating the event.</param>
        /// <param name="e">EventArgs</param>
        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            DialogOK = true;
            Close();
        }

        /// <summary>
        /// Serves both the Cancel button and, for a null model, the Loaded event. Both events use
        /// the RoutedEventHandler signature.
        /// </summary>
        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogOK = false;
            Close();
        }
    }
}
