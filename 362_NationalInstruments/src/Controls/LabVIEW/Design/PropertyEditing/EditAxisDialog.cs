/*
 * Opens an editor window for one axis model and reports how the user closed it. The constructor
 * hands the model to _axisOptions, titles the window with the model's Label value, and fixes the
 * window size. The OK and Cancel handlers each set DialogOK and then close the window. A caller
 * reads DialogOK after the window has closed to learn whether the user accepted.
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
    public partial class EditAxisDialog : BaseWindow
    {
        private static readonly PropertyIdentifier _labelPropertyIdentifier = new PropertyIdentifier("Label");

        /// <summary>
        /// Initializess an instance of the <see cref="EditAxisDialog"/> class.
        /// </summary>
        public EditAxisDialog(XamlElement axisModel)
        {
            InitializeComponent();

            // With no model there is nothing to edit. The Cancel handler is hooked to Loaded, so
            // the window closes itself once it loads and DialogOK stays false.
            if (axisModel == null)
            {
                // Close Dialog
                this.Loaded += CancelButtonClick;
                return;
            }

            _axisOptions.SetAxis(axisModel);
            // The title is the string form of the Label value, read through the static identifier
            // shared by all instances.
            this.Title = axisModel.GetValueProperty(_labelPropertyIdentifier).ToString();
            this.Width = 375;
            this.Height = 300;
        }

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
        /// Also runs from the Loaded event when no model was given. It can serve both events
        /// because it has the RoutedEventHandler signature.
        /// </summary>
        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogOK = false;
            Close();
        }

        /// <summary>
        /// Property indicating if user clicked the OK button.
        /// </summary>
        public bool DialogOK { get; set; }
    }
}
