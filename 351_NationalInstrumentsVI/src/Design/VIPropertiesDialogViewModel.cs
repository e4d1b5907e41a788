/*
 * Runs the VI properties dialog. The factories set the title and optionally add an execution
 * section. DoDialog takes the active document's VirtualInstrument, shows a modal dialog, and
 * re-shows it until the user cancels or every section validates. It then applies all sections
 * inside one user transaction. CreateControls, which the dialog calls when its template is
 * applied, initializes each section and adds it as a tab. Because DoDialog sets _vi before showing
 * the window, the sections receive the VI during initialization.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for VIPropertiesDialog
    /// </summary>
    public class VIPropertiesDialogViewModel
    {
        private string _title;
        private VirtualInstrument _vi;
        /// <summary>
        /// Section order sets the order in which tabs are built, data is validated and data is
        /// applied.
        /// </summary>
        private readonly Collection<IVIPropertiesInfo> _infoList = new Collection<IVIPropertiesInfo>();     //add new sections for dialog here
        private DocumentEditSite _ui;
        private Document _document;

        /// <summary>
        /// The constructor is private, so instances are created only through the two factories.
        /// </summary>
        private VIPropertiesDialogViewModel(DocumentEditSite ui, Document document)
        {
            _ui = ui;
            _document = document;
        }

        /// <summary>
        /// Create Dialog with Execution Section
        /// </summary>
        public static VIPropertiesDialogViewModel CreateDialogWithExecution(DocumentEditSite ui, Document document, string title)
        {
            // The list starts empty, so the execution section is the only section these factories
            // add.
            var service = CreateDialogWithoutExecution(ui, document, title);
            service._infoList.Add(new ExecutionVIPropertiesSectionViewModel());
            return service;
        }

        /// <summary>
        /// Create Dialog without Execution Section
        /// </summary>
        public static VIPropertiesDialogViewModel CreateDialogWithoutExecution(DocumentEditSite ui, Document document, string title)
        {
            VIPropertiesDialogViewModel viPropertiesDialogService = new VIPropertiesDialogViewModel(ui, document);
            viPropertiesDialogService._title = title;
            return viPropertiesDialogService;
        }

        public Collection<IVIPropertiesInfo> InfoList
        {
            get
            {
                return _infoList;
            }
        }

        private bool DoShowDialog()
        {
            var window = new VIPropertiesDialog(this);
            window.Title = _title;
            // The owner is the first active application window; if none is active, FirstOrDefault
            // yields null and the dialog has no owner.
            Window owner = (from Window x in Application.Current.Windows where x.IsActive select x).FirstOrDefault();
            window.Owner = owner;
            window.DataContext = this;
            bool? result = window.ShowDialog();
            // A null DialogResult, for example when the window is closed without OK or Cancel,
            // counts as cancel.
            return result != null && result.GetValueOrDefault();
        }

        /// <summary>
        /// Performs dialog, no returned result but sets the _vi with the active editors VI.
        /// </summary>
        public void DoDialog()
        {
            // If there is no active document, envoy or reference definition, the method returns
            // without showing anything.
            if (_ui.ActiveDocument?.Envoy?.ReferenceDefinition != null)
            {
                // The cast throws if the definition is not a VirtualInstrument.
                _vi = (VirtualInstrument)_ui.ActiveDocument.Envoy.ReferenceDefinition;
                bool done = false;

                // Each pass builds a new window, so CreateControls and every section's
                // InitializeData run again after a failed validation.
                while (!done)
                {
                    if (DoShowDialog())
                    {
                        var errorMessage = String.Empty;
                        var validState = true;

                        // Validation stops at the first failing section, and that section's
                        // message is the one shown.
                        foreach (IVIPropertiesInfo info in InfoList)
                        {
                            if (!info.ValidateData(_ui, _vi, ref errorMessage))
                            {
                                validState = false;
                                break;
                            }
                        }
                        if (!validState)
                        {
                            NIMessageBox.Show(errorMessage, "Invalid Properties");
                        }
                        else
                        {
                            done = true;
                            // All sections update inside one transaction, so their changes are
                            // committed together as one user action.
                            using (var transaction = _vi.TransactionManager.BeginTransaction("Set VI Properties", TransactionPurpose.User))
                            {
                                foreach (IVIPropertiesInfo info in InfoList)
                                {
                                    info.UpdateData(_ui, _vi);
                                }
                                transaction.Commit();
                            }
                        }
                    }
                    else
                    {
                        // Cancel ends the loop and applies nothing.
                        done = true;
                    }
                }
            }
        }

        /// <summary>
        /// Create controls from ViewModels
        /// </summary>
        internal void CreateControls(TabControl tabControl)
        {
            foreach (IVIPropertiesInfo info in InfoList)
            {
                info.InitializeData(_ui, _vi, _document);
                // Each section supplies its own tab header and content control.
                tabControl.Items.Add(new NITabItem { Header = info.TabName, Content = info.Control });
            }
        }
    }
}
