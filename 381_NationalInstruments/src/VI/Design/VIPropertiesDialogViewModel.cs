using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;using NationalInstruments.Controls.Frameworks;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a view model for the VI Properties Dialog
    /// </summary>
    public class VIPropertiesDialogViewModel
    {
        #region Member Variables

        private string _title;
        private VirtualInstrument _vi;
        private DocumentEditSite _ui;
        private Document _document;

        private readonly Collection<IVIPropertiesInfo> _infoList = new Collection<IVIPropertiesInfo>();

        #endregion

        #region Construction

        private VIPropertiesDialogViewModel(DocumentEditSite ui, Document document)
        {
            _ui = ui;
            _document = document;
        }

        /// <summary>
        /// Creates the VI Properties Dialog View Model with execution properties controls.
        /// </summary>
        /// <param name="ui">The document edit site.</param>
        /// <param name="document">The pulled out document.</param>
        /// <param name="title">The dialog title</param>
        /// <returns>The dialog view model.</returns>
        public static VIPropertiesDialogViewModel CreateDialogWithExecution(DocumentEditSite ui, Document document, string title)
        {
            var dialogViewModel = CreateDialogWithoutExecution(ui, document, title);
            // Execution section is added after the base sections, so its tab comes last and it is
            // validated and saved last.
            dialogViewModel._infoList.Add(new ExecutionVIPropertiesSectionViewModel());

            return dialogViewModel;
        }

        /// <summary>
        /// Creates the VI Properties Dialog View Model without execution properties controls.
        /// </summary>
        /// <param name="ui">The document edit site.</param>
        /// <param name="document">The pulled out document.</param>
        /// <param name="title">The dialog title</param>
        /// <returns>The dialog view model.</returns>
        public static VIPropertiesDialogViewModel CreateDialogWithoutExecution(DocumentEditSite ui, Document document, string title)
        {
            return new VIPropertiesDialogViewModel(ui , document) {_title = title } ;
            
        }

        /// <summary>Gets the information list in a collection.
        /// </summary>
        /// <value><see cref="Collection{T}"/> of <see cref="IVIPropertiesInfo"/>.</value>
        public Collection<IVIPropertiesInfo> InfoList
        {
            get { return _infoList; }
        }


        #endregion

        #region Functions

        /// <summary>
        /// Private method that shows the VI properties dialog.
        /// </summary>
        /// <returns>True if the dialog was accepted.</returns>
        private bool DoShowDialog()
        {
            var dialog = new VIPropertiesDialog(this)
            {
                Title = _title
            };

            // Owner is the active window, or none when no window of the application is active.
            var window = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x.IsActive);
            dialog.Owner = window;
            dialog.DataContext = this;

            var result = dialog.ShowDialog();
            // Closing or cancelling returns null or false, both treated as not accepted.
            return result.HasValue && result.Value;
        }

        /// <summary>
        /// Actually shows the VI properties dialog.  This method allows
        /// one to show the VI properties dialog from an arbitrary place
        /// in the UI.
        /// </summary>
        public void DoDialog()
        { 
            // With no active VI document the dialog is never shown and nothing changes.
            if(_ui.ActiveDocument != null && _ui.ActiveDocument.Envoy != null && _ui.ActiveDocument.Envoy.ReferenceDefinition != null)
            {  
                    _vi = _ui.ActiveDocument.Envoy.ReferenceDefinition as VirtualInstrument;

                    if (_vi == null)
                    {
                        throw new InvalidOperationException("Cannot create a VI Options ribbon on a non-vi document");
                    }

                    bool loop = true;
                    while (loop)
                    {
                        // look and see if we should bring up the dialog
                        if (DoShowDialog())
                        {
                            var errMessages = string.Empty;
                            var isInfoValid = true;
                            foreach (var info in InfoList)
                            {
                                // Validation stops at the first failing section, so only its
                                // messages are shown.
                                if (!info.ValidateData(_ui, _vi, ref errMessages))
                                {
                                    isInfoValid = false;
                                    break;
                                }
                            }

                            if (!isInfoValid)
                            {
                                NIMessageBox.Show(errMessages, "Invalid Properties");
                                // Reopens the dialog so the user can correct input; cancelling
                                // then leaves the VI unchanged.
                                continue;
                            }

                            loop = false;

                            // All sections are written inside one transaction so the whole dialog
                            // is a single undo step, and only after every section validated.
                            using (var tx = _vi.TransactionManager.BeginTransaction("Set VI Properties", TransactionPurpose.User))
                            {
                                foreach (var info in InfoList)
                                {
                                    info.UpdateData(_ui, _vi);
                                }

                                tx.Commit();
                            }
                        }
                        // we close the loop here
                        else
                        {
                            loop = false;
                        }
                    }
            }
        }

        /// <summary>Creates the controls.
        /// </summary>
        /// <param name="tabControl">The tab control.</param>
        internal void CreateControls(TabControl tabControl)
        {
            foreach (var info in InfoList)
            {
                // Uses the _vi set in DoDialog, so controls should be created only after DoDialog
                // has run its checks.
                info.InitializeData(_ui, _vi, _document);
                var tabItem = new NITabItem { Header = info.TabName, Content = info.Control };
                tabControl.Items.Add(tabItem);
            }
        }

        #endregion
    }
}
