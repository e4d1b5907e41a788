/*
 * Opens an editor window for one cursor model and reports how the user closed it. The constructor
 * gives the model to _cursorOptions, sets the window title from the model's Label value, and fixes
 * the size at 400 by 325. Pressing OK sets DialogOK to true and Cancel sets it to false, and
 * either one closes the window. The caller checks DialogOK after the window closes.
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
    public partial class EditCursorDialog : BaseWindow
    {
        private static readonly PropertyIdentifier _labelPropertyIdentifier = new PropertyIdentifier("Label");

        /// <summary>
        /// Initializess an instance of the <see cref="EditCursorDialog"/> class.
        /// </summary>
        public EditCursorDialog(XamlElement cursorModel)
        {
            InitializeComponent();
            
            // A null model means there is nothing to edit. Subscribing the Cancel handler to
            // Loaded makes the window close as soon as it loads, with DialogOK false.
            if (cursorModel == null)
            {
                // Close Dialog
                this.Loaded += CancelButtonClick;
                return;
            }

            _cursorOptions.SetCursor(cursorModel);
            this.Title = cursorModel.GetValueProperty(_labelPropertyIdentifier).ToString(); 
            this.Width = 400;
            this.Height = 325;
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
        /// Handles the Cancel button, and also the Loaded event when the constructor received no
        /// model. It can be wired to both because each supplies RoutedEventArgs.
        /// </summary>
        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogOK = false;
            Close();
        }
    }
}
