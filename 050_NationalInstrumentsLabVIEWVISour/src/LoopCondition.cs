using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Defines the loop condition built-in node.
    /// </summary>
    public class LoopCondition : LoopBuiltIn, ICreateControls, ICreateDiagramContentFromTerminal
    {
        internal const string TerminalNameForStop = "Stop";
        internal const string TerminalNameForContinue = "Continue";
        private bool _continueIfTrue;
        private static readonly TerminalGeometry _sharedTerminalGeometry = new TerminalGeometry(0d, 0d, 14d, 14d, 0d, 0.5d);

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopCondition"/> class.
        /// </summary>
        public LoopCondition()
        {
            this.Width = 14d;
            this.Height = 14d;
            this.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Boolean, "Input", TerminalNameForStop, _sharedTerminalGeometry));
        }

        /// <summary>
        /// Gets or sets the value indicating whether to continue if the input is true.
        /// </summary>
        public bool ContinueIfTrue
        {
            get { return _continueIfTrue; }
            set
            {
                if (this.ContinueIfTrue != value)
                {
                    _continueIfTrue = value;
                    // The node always holds exactly one terminal, so Single() is safe here;
                    // renaming it keeps the displayed label in step with the current mode.
                    this.Terminals.Single().Name = _continueIfTrue ? TerminalNameForContinue : TerminalNameForStop;
                    // The undo entry records the old value as the negation of the new one, which
                    // holds only because the guard above ensures the value really changed. The
                    // restore callback sets the field directly, so undo does not rename the
                    // terminal.
                    this.TransactionRecruiter.EnlistPropertyItem(this, "ContinueIfTrue", !value, value, (e, reason) => _continueIfTrue = (bool)e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to stop if the input is true.
        /// </summary>
        public bool StopIfTrue
        {
            // StopIfTrue has no storage of its own; it is always the inverse of ContinueIfTrue, so
            // both properties change together.
            get { return !this.ContinueIfTrue; }
            set { this.ContinueIfTrue = !value; }
        }
        
        /// <summary>
        /// Accepts a visitor of the node’s hierarchical structure.
        /// </summary>
        /// <param name="visitor">The visitor requesting access.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor visitor2 = visitor as IVirtualInstrumentVisitor;

            if (visitor2 != null)
            {
                // The visitor decides whether the base traversal runs before or after its own
                // visit; with any other setting, the base is never visited on this path.
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                visitor2.VisitLoopCondition(this);

                if (visitor2.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }

                // Returning here keeps the base visit from running a second time through the
                // fallback below.
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Dispatches a notification that a property value has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ContinueIfTrue")
            {
                // StopIfTrue is derived from ContinueIfTrue, so bindings to it are raised only
                // when ContinueIfTrue changes.
                base.OnPropertyChanged("StopIfTrue");
            }
        }

        /// <summary>
        /// Move the loop condition to its default location.
        /// </summary>
        /// <param name="loop">Loop that contains the loop condition.</param>
        public static void MoveToDefaultLocation(Loop loop)
        {
            Diagram diagram = loop.NestedDiagram;
            if (loop.Condition != null)
            {
                // Places the condition 7 units inside the bottom-right corner of the nested
                // diagram. With a 100 x 80 diagram and a 14 x 14 node, Top = 80 - 14 - 7 = 59 and
                // Left = 100 - 14 - 7 = 79.
                loop.Condition.Top = diagram.Height - loop.Condition.Height - 7d;
                loop.Condition.Left = diagram.Width - loop.Condition.Width - 7d;
            }
        }

        #region ICreateControls Members

        /// <summary>
        /// Creates a XamlElement based on the current data type of the terminal and the mergeLocation specified.
        /// </summary>
        /// <param name="element">Palette element associated with this terminal.</param>
        /// <param name="type">The data type of the terminal for which to generate the control.</param>
        /// <param name="indicator">Whether this terminal is an indicator.</param>
        /// <param name="mergeLocation">The element in the diagram to merge the content with.</param>
        /// <returns>XamlElement created.</returns>
        public XamlElement CreateXamlElement(PaletteElementLeaf element, IDataType type, bool indicator, Element mergeLocation)
        {
            var virtualInstrument = File;
            // Without a file, a palette element or a merge target nothing is created, and the
            // caller receives null.
            if (virtualInstrument != null && element != null && mergeLocation != null)
            {
                MergeScript script = MergeScript.FromString(element.Target, virtualInstrument.Host);
                MergeScriptResolver resolver = new MergeScriptResolver(script, virtualInstrument.Host);
                // The merge and the property changes below run in one programmatic transaction, so
                // they commit as a single step.
                var transaction = mergeLocation.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Programmatic);
                var result = resolver.Merge(mergeLocation);

                // Only the first XAML element the merge added is styled and returned; any other
                // added elements stay as merged.
                XamlElement mergedElement = result.ElementsAdded.FirstOrDefault(e => e is XamlElement) as XamlElement;
                // In stop mode the control is given a red foreground and the "Stop" caption, so it
                // matches the terminal's meaning.
                if (mergedElement != null && this.StopIfTrue)
                {
                    mergedElement.SetValueProperty(new PropertyIdentifier("Foreground"), Brushes.Red);
                    mergedElement.SetValueProperty(PropertyIdentifier.Content, TerminalNameForStop);
                }

                // The transaction is committed only on this path; it is never rolled back here if
                // the merge throws.
                transaction.Commit();
                return mergedElement;
            }

            return null;
        }

        /// <summary>
        /// Gets the controls that are appropriate for the supplied data type.
        /// </summary>
        /// <param name="type">Data typed for which to get controls.</param>
        /// <param name="indicator">Whether the controls are for an indicator.</param>
        /// <returns>The control names.</returns>
        public IEnumerable<PaletteElementLeaf> GetControlsForType(IDataType type, bool indicator)
        {
            // Only a Boolean control fits; indicators and every other type get an empty list.
            if (type == BuiltinDataType.Boolean && !indicator)
            {
                return this.StopIfTrue ? GetStopButtonControls() : GetToggleButtonControls();
            }

            return new List<PaletteElementLeaf>();
        }

        /// <summary>
        /// Gets the controls that are appropriate for the supplied terminal.
        /// </summary>
        /// <param name="terminal">Terminal for which to get controls.</param>
        /// <param name="indicator">Whether the controls are for an indicator.</param>
        /// <returns>The control names.</returns>
        public IEnumerable<PaletteElementLeaf> GetControlsForTerminal(Terminal terminal, bool indicator)
        {
            // The offer applies only to the node's single input terminal, and never when an
            // indicator is requested.
            if (terminal == this.Terminals.First() && !indicator)
            {
                return this.StopIfTrue ? GetStopButtonControls() : GetToggleButtonControls();
            }

            return new List<PaletteElementLeaf>();
        }

        /// <summary>
        /// Gets the "Stop Button Controls"
        /// </summary>
        /// <returns>The stop button controls</returns>
        private IEnumerable<PaletteElementLeaf> GetStopButtonControls()
        {
            // When the node has no file, the list comes back empty.
            List<PaletteElementLeaf> paletteControls = new List<PaletteElementLeaf>();
            var virtualInstrument = File;
            if (virtualInstrument != null)
            {
                // Get the palette base for panel controls.
                DesignerPaletteController designerController = virtualInstrument.Host.CompositionContainer.GetExportedValue<DesignerPaletteController>();
                var panelControls = designerController.GetPaletteBase("Panel");
                // The "as" cast yields null if the entry is not a leaf, and that null is still
                // added to the list.
                PaletteElementLeaf controlelement = panelControls.GetPaletteElement("OKButton") as PaletteElementLeaf;
                paletteControls.Add(controlelement);
            }

            return paletteControls;
        }

        /// <summary>
        /// Gets the "Toggle Button Controls"
        /// </summary>
        /// <returns>The toggle button controls</returns>
        private IEnumerable<PaletteElementLeaf> GetToggleButtonControls()
        {
            List<PaletteElementLeaf> paletteControls = new List<PaletteElementLeaf>();
            var virtualInstrument = File;
            if (virtualInstrument != null)
            {
                // Get the palette base for panel controls.
                DesignerPaletteController designerController = virtualInstrument.Host.CompositionContainer.GetExportedValue<DesignerPaletteController>();
                var panelControls = designerController.GetPaletteBase("Panel");
                PaletteElementLeaf controlelement = panelControls.GetPaletteElement("BoolCtrl7") as PaletteElementLeaf;
                paletteControls.Add(controlelement);
            }

            return paletteControls;
        }

        #endregion

        #region ICreateDiagramContentFromTerminal

        /// <summary>
        /// Creates and returns a DataAccessor that corresponds to this terminal for the purpose of breakout.
        /// </summary>
        /// <param name="terminal">The terminal to create the data accessor for.</param>
        /// <param name="input">Whether the terminal is an input.</param>
        /// <returns>The data item for this terminal.</returns>
        public DataAccessor CreateDataAccessorFromTerminal(WireableTerminal terminal, bool input)
        {
            var dataAccessor = DataAccessor.CreateFromTerminal(terminal, input);
            // In stop mode the breakout data item is latched, so one button press is kept until
            // the loop reads it.
            dataAccessor.DataItem.IsLatched = this.StopIfTrue;
            return dataAccessor;
        }

        #endregion
    }
}
