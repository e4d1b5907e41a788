using System.Windows;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.ViewModel;
using NationalInstruments.ShellControls;
namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Adorner for flat sequence frames
    /// </summary>
    public partial class FlatSequenceFrameAdorner : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="editor">Owning editor</param>
        /// <param name="diagram">Nested diagram</param>
        public FlatSequenceFrameAdorner(FlatSequenceEditor editor, FlatSequenceDiagram diagram)
        {
            InitializeComponent();
            this.Diagram = diagram;
            // The DataContext is the owning sequence, which is what Model reads back.
            this.DataContext = editor.FlatSequence;
            this.Editor = editor;
            InitializeControls();
        }

        private void InitializeControls()
        {
            this._addAfter.Command = VIDiagramNodeCommands.FlatAddFrameAfterCommand;
            this._addBefore.Command = VIDiagramNodeCommands.FlatAddFrameBeforeCommand;
            this._deleteFrame.Command = VIDiagramNodeCommands.FlatDeleteFrameCommand;
            // Creating the adorner makes its diagram the editor's selected diagram, so the frame
            // commands act on this frame.
            this.Editor.SelectedDiagram = this.Diagram;
        }

        /// <summary>
        /// Gets or sets the nested diagram on which this adornor adorns.
        /// </summary>
        public FlatSequenceDiagram Diagram { get; set; }

        /// <summary>
        /// Gets the model
        /// </summary>
        public FlatSequence Model
        {
            get
            {
                return this.DataContext as FlatSequence;
            }
        }

        /// <summary>
        /// Gets or sets the editor.
        /// </summary>
        public FlatSequenceEditor Editor { get; set; }
    }
}
