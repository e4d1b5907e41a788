/*
 * Hosts the theme editor's main UI. Initialize builds a ThemeEditorViewModel from the edited
 * ThemeEditorDefinition and installs it as both view model and data context. It also hooks the
 * theme previewer, so that selecting a previewed element passes that element's color names to the
 * view model's Filter. OnCleanup undoes the setup: it unhooks the edit-site handler, clears the
 * data context and color list source, and cleans up the view model before base cleanup runs.
 * SelectPreviewControl lets other code in the assembly pick a preview control by type.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.ThemeEditor.SourceModel;
using System.Windows.Controls;

namespace NationalInstruments.ThemeEditor.Design
{
    /// <summary>
    /// Theme Editor Edit Control is the main UI of the ThemeEditor
    /// </summary>
    public partial class ThemeEditorEditControl : DocumentEditControl
    {
        /// <summary>
        /// Name field for the editor and editor type.
        /// </summary>
        public const string UniqueId = "NI.ThemeEditor.ThemeEditor";
        private ThemeEditorViewModel _editedViewModel;

        /// <summary>
        /// Gets or sets the ViewModel that this control is editing.
        /// </summary>
        public ThemeEditorViewModel EditedViewModel
        {
            get
            {
                return _editedViewModel;
            }
            set
            {
                _editedViewModel = value;
            }
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        public ThemeEditorEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used for cleanup
        /// </summary>
        protected override void OnCleanup()
        {
            if (this.EditSite != null)
            {
                EditSite.ActiveEditorChanged -= OnActiveEditorChanged;
            }

            // The data context is cleared before the view model is cleaned up, so WPF bindings
            // detach from it first.
            this.DataContext = null;

            // A view model exists only when Initialize found a ThemeEditorDefinition, so a null
            // check guards CleanUp.
            if(EditedViewModel != null)
            {
                EditedViewModel.CleanUp();
            }

            EditedViewModel = null;

            _colorList.ItemsSource = null;

            base.OnCleanup();
        }
        /// <summary>
        /// Initialize / bind self
        /// </summary>
        protected override void Initialize()
        {
            var info = base.Document.ActiveEditorInfo as DocumentEditControlInfo<ThemeEditorEditControl>;
            base.Initialize();

            // If the editor's data context is not a ThemeEditorDefinition, no view model is
            // created and EditedViewModel stays null.
            ThemeEditorDefinition definition = EditorInfo.DataContext as ThemeEditorDefinition;

            if (definition != null)
            {
                EditedViewModel = new ThemeEditorViewModel(this.Host, definition);
                ViewModelBase.SetViewModel(this, EditedViewModel);
                this.DataContext = EditedViewModel;
            }

            EditSite.ActiveEditorChanged += OnActiveEditorChanged;

            _themePreviewer.ThemePreviewerSelectionChanged += ThemePreviewerThemePreviewerSelectionChanged;

        }

        private void ThemePreviewerThemePreviewerSelectionChanged(object sender, ThemePreviewSelectionChangedEventArgs e)
        {
            // Passes the color names from the previewer's new selection to the view model's
            // Filter.
            this.EditedViewModel.Filter(e.ColorNames);
        }

        private void OnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs args)
        {
        }
        internal FrameworkElement SelectPreviewControl(Type controlType)
        {
           // Delegates to the previewer and returns the element it selects for the given control
           // type.
           return _themePreviewer.SelectControl(controlType);
        }
    }
}
