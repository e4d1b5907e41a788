using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using DfirFileDialog = NationalInstruments.VI.Dfir.FileDialog;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// When executed, this element displays an Open, Create, or Replace File dialog box. After the user selects
    /// a file or specifies a file to create or replace, and then clicks Open in the dialog box, this element returns
    /// the selected path.
    /// </summary>
    public class FileDialog : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The string representation of the element name.
        /// </summary>
        public const string ElementName = "FileDialog";

        /// <summary>
        /// Terminal order here is fixed. SetIconViewGeometry assigns hotspots by position, and
        /// GetDefaultValueForTerminal switches on terminal.Index. Inserting or reordering terminals
        /// in the constructor changes which terminal each of those refers to.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        private FileDialogSelectionMode _fileDialogSelectionMode;
        private bool _allowMultipleSelection;
        /// <summary>
        /// Starts as New. The other two settings start at their type defaults, which matches the
        /// false default declared for AllowMultipleSelectionProperty.
        /// </summary>
        private NewOrExisting _newOrExistingMode = NewOrExisting.New;

        /// <summary>
        /// Sole parser factory method for creating a FileDialog node. Invoked by InitSourceModelFromXml.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns>FileDialog node</returns>
        [XmlParserFactoryMethod(ElementName, BlockDiagram.BlockDiagramNamespaceString)]
        public static FileDialog Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser builds the node through the protected constructor, so terminals and icon
            // geometry exist before Init applies the element's stored settings.
            FileDialog fileDialog = new FileDialog();
            fileDialog.Init(elementCreateInfo);
            return fileDialog;
        }

        /// <summary>
        /// Provides the symbol for the NodeTerminals property, which is exposed and serializable.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<FileDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Provides the symbol for NewOrExistingMode, which 
        /// determines whether the termainal is "new" or "existing" or "either"
        /// </summary>
        public static readonly PropertySymbol NewOrExistingModeProperty =
            ExposeStaticProperty<FileDialog>("NewOrExistingMode", e => e.NewOrExistingMode, (e, value) => e.NewOrExistingMode = (NewOrExisting)value,
                                             PropertySerializers.CreateEnumSerializer<NewOrExisting>(), null);

        /// <summary>
        /// Provides the symbol for FileDialogSelectionMode, which 
        /// determines whether the dialog box type is a file dialog box o a folder dialog box
        /// </summary>
        public static readonly PropertySymbol FileDialogSelectionModeProperty =
            ExposeStaticProperty<FileDialog>("FileDialogSelectionMode", e => e.FileDialogSelectionMode, (e, value) => e.FileDialogSelectionMode = (FileDialogSelectionMode)value,
                                             PropertySerializers.CreateEnumSerializer<FileDialogSelectionMode>(), null);

        /// <summary>
        /// Provides the symbol for AllowMultipleSelection, which 
        /// determines whether the end user can select more than one file in an Open dialog box 
        /// </summary>
        public static readonly PropertySymbol AllowMultipleSelectionProperty =
            ExposeStaticProperty<FileDialog>("AllowMultipleSelection", e => e.AllowMultipleSelection, (e, value) => e.AllowMultipleSelection = (bool)value,
                                             PropertySerializers.BooleanSerializer, false);
        /// <summary>
        /// Ctor for File Dialog
        /// </summary>
        protected FileDialog()
        {
            // Terminal positions 0 through 10 are set by the order of these Add calls. Input and
            // output terminals are interleaved rather than grouped, so a new terminal must go
            // where both the hotspot table and the default-value cases still line up.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Path, DfirFileDialog.StartPathTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, DfirFileDialog.PromptTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, DfirFileDialog.ButtonLabelTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, DfirFileDialog.SelectedPathTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, DfirFileDialog.DefaultNameTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, DfirFileDialog.ExistsTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, DfirFileDialog.CanceledTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, DfirFileDialog.ErrorInTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, DfirFileDialog.PatternTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, DfirFileDialog.PatternLabelTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, DfirFileDialog.ErrorOutTerminalName));
            // Gives a new node its 40x40 icon layout straight away, before any view template hint
            // arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets all the elements/components in the model.
        /// </summary>
        /// <remarks>For now, just the node terminals.</remarks>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, BlockDiagram.BlockDiagramNamespaceString);

        /// <summary>
        /// Overrides Node.GetDefaultValueForTerminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns>Default value of the specified terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Cases match on terminal.Index. The listed indices take the terminal's own default
            // value; every other index falls back to the base Node behaviour. Keep these numbers
            // in step with the constructor order.
            switch (terminal.Index)
            {
                case 1: //startPath;
                case 2: //Prompt;
                case 8: //FilterPattern;
                case 9: //FilterDescription;
                    return terminal.GetDefaultValueForTerminal();
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Arranges the terminals for the current view template.
        /// </summary>
        /// <param name="hints">Hints describing what changed.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out every terminal for the new view. A bounds-only change
            // re-arranges just the outputs, which keeps the existing input placement.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                // Reached only when the bounds changed without a template change.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets up default view geometry (for example, PLDDs).
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top, so only the size is reset to 40x40. The hotspots
            // below are offsets inside that box.
            Bounds = new SMRect(Left, Top, 40, 40);
            // OfType with ToArray yields terminals in the order they were added, so array index n
            // is the nth terminal from the constructor.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs sit on the left edge (x 0) or top edge (y 0). Outputs sit on the right edge
            // (x 40). The two pattern inputs go on the bottom edge (y 40).
            nodeTerminals[0].Hotspot = new SMPoint(0, 5); // Start Path
            nodeTerminals[1].Hotspot = new SMPoint(15, 0); //Prompt
            nodeTerminals[2].Hotspot = new SMPoint(25, 0); //Button Label
            nodeTerminals[3].Hotspot = new SMPoint(40, 5); //Selected Path
            nodeTerminals[4].Hotspot = new SMPoint(0, 15); //Default Name
            nodeTerminals[5].Hotspot = new SMPoint(40, 15); //exists
            nodeTerminals[6].Hotspot = new SMPoint(40, 25); //cancel
            // Error in and error out share y 35, so the error wires run straight across the bottom
            // of the icon.
            nodeTerminals[7].Hotspot = new SMPoint(0, 35); //Error in (no error)
            nodeTerminals[8].Hotspot = new SMPoint(15, 40); //pattern
            nodeTerminals[9].Hotspot = new SMPoint(25, 40); //pattern label
            nodeTerminals[10].Hotspot = new SMPoint(40, 35); //error out
        }

        /// <summary>
        /// Overrides Node.TerminalSpecificKind.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns>
        /// The specific kind of the given terminal on this node.
        /// </returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the pattern terminal gets its own kind, SpecificKind + ".pattern". Every other
            // terminal uses the base kind.
            if (terminal.TerminalIdentifier == DfirFileDialog.PatternTerminalName)
                return SpecificKind + ".pattern";
            else
                return base.TerminalSpecificKind(terminal);
        }

        #region Dfir Conversion

        /// <summary>
        /// Builds a PluginNodeTerminalInfo object for FileDialog.
        /// </summary>
        /// <param name="terminalInfo">Terminal info object.</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper helper object.</param>
        /// <returns>FileDialog Dfir object.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Reads the three settings at the time the node is built. A setting changed afterwards
            // has no effect until BuildDfirNode is called again.
            return new NationalInstruments.VI.Dfir.FileDialog(null, NewOrExistingMode, FileDialogSelectionMode, AllowMultipleSelection);
        }

        #endregion

        #region Builtin FileDialog Specific Code

        /// <summary>
        /// Specifies whether the file will be a new file or existing file
        /// </summary>
        public NewOrExisting NewOrExistingMode
        {
            get { return _newOrExistingMode; }
            set
            {
                // Captures the old value before assigning, so the transaction holds both old and
                // new values. Its callback writes back into the field, which is how undo and redo
                // restore the mode.
                var originalValue = _newOrExistingMode;
                _newOrExistingMode = value;
                TransactionRecruiter.EnlistPropertyItem(this, "NewOrExistingMode", originalValue, _newOrExistingMode,
                                                        (newValue, callbackReason) => _newOrExistingMode = newValue, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Determines whether the dialog box type is a file dialog box o a folder dialog box.
        /// </summary>
        public FileDialogSelectionMode FileDialogSelectionMode
        {
            get { return _fileDialogSelectionMode; }
            set
            {
                // Follows the same capture, assign and enlist order as NewOrExistingMode, so
                // changes to this setting can be undone.
                var originalValue = _fileDialogSelectionMode;
                _fileDialogSelectionMode = value;
                TransactionRecruiter.EnlistPropertyItem(this, "FileDialogSelectionMode", originalValue, _fileDialogSelectionMode,
                                                        (newValue, callbackReason) => _fileDialogSelectionMode = newValue, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Determines whether the end user can select more than one file in an Open dialog box.
        /// </summary>
        public bool AllowMultipleSelection
        {
            get { return _allowMultipleSelection; }
            set
            {
                // Follows the same capture, assign and enlist order. The callback writes the field
                // directly rather than going through this setter, so undo and redo do not enlist a
                // second transaction item.
                var originalValue = _allowMultipleSelection;
                _allowMultipleSelection = value;
                TransactionRecruiter.EnlistPropertyItem(this, "AllowMultipleSelection", originalValue, _allowMultipleSelection,
                                                        (newValue, callbackReason) => _allowMultipleSelection = newValue, TransactionHints.Semantic);
            }
        }
        #endregion
    }
}
