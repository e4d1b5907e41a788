using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// This class creates DocumentStatusControls for the tool bar.
    /// </summary>
    public class DocumentStatusControlFactory : VisualFactory
    {
        /// <summary>
        /// Lazy builds the shared factory on first access and then returns the same instance.
        /// </summary>
        private static readonly Lazy<DocumentStatusControlFactory> _forToolBarInstance = new Lazy<DocumentStatusControlFactory>(() =>  new DocumentStatusControlFactory
        {
            CreateLabel = false,
            ShowToolTip = true
        } );
        
        /// <summary>
        /// Gets the for tool bar.
        /// </summary>
        public static ICommandVisualFactory ForToolBar
        {
            get { return _forToolBarInstance.Value; }
        }
        
        /// <summary>
        /// Creates a DocumentStatusControl.
        /// </summary>
        /// <returns>A new DocumentStatusControl.</returns>
        protected override PlatformVisual CreateVisual()
        {
            return new DocumentStatusControl();
        }
    }

    /// <summary>
    /// Control that shows the status of the document in the tool bar, bound to the tool bar's view model.
    /// </summary>
    public class DocumentStatusControl : Control, ICommandSourceEx
    {

        /// <summary>
        /// DocumentStatus constructor.
        /// </summary>
        public DocumentStatusControl()
        {
            DefaultStyleKey = typeof(DocumentStatusControl);
            // The edit site is looked up on Loaded because it is only reachable once the control
            // is in the visual tree.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // With no edit site or no DocumentEditor, DataContext is left as it was.
            var site = DocumentEditSite.GetEditSite(this);
            if (site != null)
            {
                var editor = site.DocumentEditor as DocumentEditor;
                if (editor != null)
                {
                    // Binds to the toolbar's view model, not to the document.
                    DataContext = editor.ToolBar.ViewModel;
                }
            }
        }

        #region commanding implementation
        /// <summary>
        /// Gets/sets the command to execute in response to user interaction.
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// Gets/sets the parameter to be passed to the command if the command supports parameters.
        /// </summary>
        public object CommandParameter { get; set; }

        /// <summary>
        /// Gets/sets the element intended to receive that the ICommand should be applied to.
        /// </summary>
        public IInputElement CommandTarget { get; set; }
        #endregion
    }
}
