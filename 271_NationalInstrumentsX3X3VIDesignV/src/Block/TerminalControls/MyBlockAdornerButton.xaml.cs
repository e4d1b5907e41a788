using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls
{
    /// <summary>
    /// The adorner used to canvas drop a build block, which when clicked opens 
    /// the Create MyBlock From Selection tool.
    /// </summary>
    public partial class MyBlockAdornerButton : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MyBlockAdornerButton()
        {
            InitializeComponent();

            // The imports can only be satisfied once the control is in the visual tree, because
            // the edit site is found from the element, so the work waits for Loaded.
            Loaded += MyBlockAdornerButton_FirstLoaded;
        }

        /// <summary>
        /// MEF Context Composition Host that will provide us with the export values 
        /// we need, located on our edit context for the block we are dropping on 
        /// (which does not necessarily mean the document we are actively in, i.e. 
        /// when the edit context drops the block below).
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Import here so that MEF will hook it up when the owning block's UI's context 
        /// containing the CreateMyBlockFromSelection instance we want.
        /// </summary>
        [Import]
        public CreateMyBlockFromSelection CreateMyBlockFromSelection { get; set; }

        private void MyBlockAdornerButton_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again each time the control re-enters the tree; unhooking first keeps
            // SatisfyImportsOnce from running more than once per instance.
            Loaded -= MyBlockAdornerButton_FirstLoaded;

            // If we find ourselves in design mode, return immediately so we don't 
            // throw an exception from trying to get the edit context
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            // Make our parent edit context pass it's composition host to us as we 
            // don't have one of our own.
            AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }

        /// <summary>
        /// Handler for when the Edit button in this button is clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // CreateMyBlockFromSelection is null until the Loaded handler has satisfied the
            // imports, so a click before that, or in design mode, throws here.
            CreateMyBlockFromSelection.ReopenMyBlockEditor();
        }
    }
}
