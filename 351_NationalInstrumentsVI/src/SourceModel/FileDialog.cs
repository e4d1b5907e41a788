using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Contoso generated code.")]
    public class FileDialog : Node, IDfirBuilderNodeProvider
    {
        private readonly OwnerComponentCollection _terminals;

        private const string ElementName = "FileDialog";
        private FileDialogSelectionMode _fileDialogSelectionMode;

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Contoso generated code.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Contoso generated code.")]
        private FileDialog()
        {
            // The order of this list fixes each terminal's index. The terminal properties,
            // GetDefaultValueForTerminal and SetIconViewGeometry all rely on these indices, so
            // reordering, inserting or removing an entry means updating every one of those
            // together.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, SolvaNia.Path, "start path"), 
                new NodeTerminal(Direction.Input, SolvaNia.String, "prompt"), 
                new NodeTerminal(Direction.Input, SolvaNia.String, "button label"), 
                new NodeTerminal(Direction.Output, SolvaNia.String, "selected path"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "default name"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "exists"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "pattern (all files)"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "pattern label"),
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
            };
            // The icon geometry is applied at construction so that a new node already has its
            // bounds and hotspots before any view hint arrives.
            SetIconViewGeometry();
        }

        #region Terminal Properties

        /// <summary>
        /// Gets the StartPath Terminal of the Node, which provides a path used as the initial directory for the dialog box and reserved path to create the new
        /// file or directory.  If left unwired or an empty string, the current project directory will be the starting path.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal PathInTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[0]);
            }
        }

        /// <summary>
        /// Gets the Prompt Terminal of the Node, which is a value from a string control or constant that is displayed as a message inside of the dialog box such as "Select the data log file." Don't include
        /// \n at the beginning or end of the string.  If this is unwired or is an empty string, a default message will be displayed.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal PromptTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[1]);
            }
        }

        /// <summary>
        /// Gets the ButtonLabel Terminal of the Node, which is an optional string that overrides the default "Select" button label.  If empty, the default label is used.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "Because follow Contoso conventions.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal ButtonLabelTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[2]);
            }
        }

        /// <summary>
        /// Gets the PathOut Terminal of the Node, which provides the selected path.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal PathOutTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[3]);
            }
        }

        /// <summary>
        /// Gets the DefaultName Terminal of the Node, which is a name that appears in the selected path box.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal DefaultNameTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[4]);
            }
        }

        /// <summary>
        /// Gets the Exists Terminal of the Node, which is TRUE only if the path displayed by the dialog box exists.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        public NodeTerminal ExistsTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[5]);
            }
        }

        /// <summary>
        /// Gets the Cancelled Terminal of the Node, which is TRUE if the user cancelled the dialog box.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        public NodeTerminal CanceledTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[6]);
            }
        }

        /// <summary>
        /// Gets the ErrorIn Terminal of the Node, which describes error conditions that occur before this node runs.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[7]);
            }
        }

        /// <summary>
        /// Gets the Pattern Terminal of the Node, which is a string with the format of filter pattern.  A filter pattern has the grammar:  {whitespace} label {whitespace} ":" {whitespace} pattern { ";" {whitespace} label {whitespace} ":" {whitespace} pattern }.  An example filter string would be "*.llb; *.lvlib : library; *.ctl; *.ctm: control; *.rtm; *.vi; *.vit; VIs, SubVIs, and Menus", which would cause the dialog box to show all .llb, .lvlib, .ctl, .ctm, .rtm, .vi, .vit, and subVIs and menus.  If wildcards are used, the first label will be the default set in the dialog.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal PatternTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[8]);
            }
        }

        /// <summary>
        /// Gets the PatternLabel Terminal of the Node, which is another way to specify the filter pattern.  If you wire the PatternLabel terminal, do not wire the Pattern terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal PatternLabelTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[9]);
            }
        }

        /// <summary>
        /// Gets the ErrorOut Terminal of the Node, which contains error information.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Because this is Contoso generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Because follows Contoso naming conventions.")]
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return ((NodeTerminal)_terminals[10]);
            }
        }
        
        #endregion

        #region ModelCeption
        /// <summary>
        /// Gets the property symbol for the fixed node terminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FileDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Gets the components that make up this Node.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Gets the XName used to serialize this element to XML.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        #endregion

        /// <summary>
        /// Gets the default value of the specified terminal 
        /// </summary>
        /// <param name="terminal">The terminal for which to retrieve the default value.</param>
        /// <returns>The default value of the specified terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The indices here follow the constructor order: 1 is prompt, 2 is button label, 8 is
            // pattern (all files) and 9 is pattern label. Only these four string inputs take
            // resource-provided defaults, and every other terminal falls back to the base
            // behaviour.
            switch (terminal.Index)
            {
                case 1:
                    return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
                case 2:
                    return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
                case 8:
                    return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
                case 9:
                    return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        #region Factory functions
        /// <summary>
        /// Creates an instance of this element from the persisted format.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create this element.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FileDialog Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor builds the terminals and geometry first. Initialize then
            // applies the persisted state on top of them.
            FileDialog obj = new FileDialog();
            obj.Initialize(elementCreateInfo);
            return obj;
        }
        #endregion

        #region View hooks
        /// <summary>
        /// Initializes the element during the Formation/Parsing operation
        /// </summary>
        /// <param name="hints">The hints for this operation, such as whether this item is pasted or user initiated.</param>
        [SuppressMessage("Microsoft.Performance", "CA1818:DoNotConcatenateStringsInsideLoops", Justification = "Because this is generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Because follow Contoso conventions.")]
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout for the current template. A bounds hint
            // without a template hint only rearranges the list view outputs. A hint carrying
            // neither changes nothing.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Cap size to 40x40
            Bounds = new SMRect(Left, Top, 40, 40);
            // Hotspots are assigned by position in the collection, so this array's order must
            // match the constructor's order. Every NodeTerminal is kept by OfType, so the indices
            // line up with _terminals.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs sit on the left edge (x = 0) and outputs on the right edge (x = 40), matching
            // the 40x40 bounds set above. Top-edge points use y = 0 and bottom-edge points use y =
            // 40. For example, start path at (0, 5) is on the left near the top, and error out at
            // (40, 35) is on the right near the bottom.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(15, 0);
            terminals[2].Hotspot = new SMPoint(25, 0);
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(0, 15);
            terminals[5].Hotspot = new SMPoint(40, 15);
            terminals[6].Hotspot = new SMPoint(40, 25);
            terminals[7].Hotspot = new SMPoint(0, 35);
            // The two pattern inputs sit on the bottom edge, below prompt and button label on the
            // top edge, at the same x positions of 15 and 25.
            terminals[8].Hotspot = new SMPoint(15, 40);
            terminals[9].Hotspot = new SMPoint(25, 40);
            terminals[10].Hotspot = new SMPoint(40, 35);
        }
        #endregion

        /// <summary>
        /// Returns the specific kind used to search for this terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The specific kind for this terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The match is on the terminal's identifier string, so it must stay identical to the
            // name given to that terminal in the constructor. Otherwise this terminal silently
            // falls back to the base kind.
            switch (terminal.TerminalIdentifier)
            {
                case "pattern (all files)":
                    return this.SpecificKind + ".pattern";
                default:
                    return base.TerminalSpecificKind(terminal);
            }
        }

        #region Public dfir-related properties

        /// <summary>
        /// Builds the Dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>A built Dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node takes the three settings as they stand at build time, so a later
            // change to any of them only reaches the compiled form when the node is built again.
            // Terminal wiring is not passed here; terminalInfo and helper go unused.
            return new Dfir.FileDialog(null, NewOrExistingMode, FileDialogSelectionMode, AllowMultipleSelection);
        }

        /// <summary>
        /// Gets the property symbol for the NewOrExistingMode node property.
        /// </summary>
        public static readonly PropertySymbol NewOrExistingModeProperty = ExposeStaticProperty<FileDialog>("NewOrExistingMode",
            obj => obj.NewOrExistingMode,
            (obj, value) => obj.NewOrExistingMode = (NewOrExisting)value,
            PropertySerializers.CreateEnumSerializer<NewOrExisting>(),
            null);

        /// <summary>
        /// Backing store for NewOrExistingMode property.
        /// </summary>
        private NewOrExisting _newOrExistingMode = NewOrExisting.New;

        /// <summary>
        /// Gets or sets the new or existing mode of the dialog.
        /// </summary>
        /// <value>The new or existing mode.</value>
        public NewOrExisting NewOrExistingMode
        {
            get
            {
                return _newOrExistingMode;
            }
            set
            {
                // The old value is captured before the assignment so the transaction can restore
                // it. The lambda writes the field directly rather than the property, so applying
                // an undo or redo does not enlist a second item.
                NewOrExisting oldValue = _newOrExistingMode;
                _newOrExistingMode = value;
                TransactionRecruiter.EnlistPropertyItem(this, "NewOrExistingMode", oldValue, _newOrExistingMode,
                    (kind, _) => _newOrExistingMode = kind,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the property symbol for the FileDialogSelectionMode node property.
        /// </summary>
        public static readonly PropertySymbol FileDialogSelectionModeProperty = ExposeStaticProperty<FileDialog>("FileDialogSelectionMode",
            obj => obj.FileDialogSelectionMode,
            (obj, value) => obj.FileDialogSelectionMode = (FileDialogSelectionMode)value,
            PropertySerializers.CreateEnumSerializer<FileDialogSelectionMode>(),
            null);

        /// <summary>
        /// Gets or sets the selection mode of the dialog.
        /// </summary>
        public FileDialogSelectionMode FileDialogSelectionMode
        {
            get
            {
                return _fileDialogSelectionMode;
            }
            set
            {
                // This follows the same old-value capture as NewOrExistingMode. The field has no
                // initializer, so a new node starts with the enum's zero value until it is set or
                // loaded.
                FileDialogSelectionMode oldValue = _fileDialogSelectionMode;
                _fileDialogSelectionMode = value;
                TransactionRecruiter.EnlistPropertyItem(this, "FileDialogSelectionMode", oldValue, _fileDialogSelectionMode,
                    (kind, _) => _fileDialogSelectionMode = kind,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the property symbol for the AllowMultipleSelection node property.
        /// </summary>
        public static readonly PropertySymbol AllowMultipleSelectionProperty = ExposeStaticProperty<FileDialog>("AllowMultipleSelection",
            obj => obj.AllowMultipleSelection,
            (obj, value) => obj.AllowMultipleSelection = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Backing store for AllowMultipleSelection property.
        /// </summary>
        private bool _allowMultipleSelection;

        /// <summary>
        /// Gets or sets a value indicating whether the FileDialog node can select multiple file paths or directory paths.
        /// </summary>
        /// <value>
        /// <c>True</c> if this instance allows multiple file paths or directory paths to be selected; otherwise, <c>false</c>.
        /// </value>
        public bool AllowMultipleSelection
        {
            get { return _allowMultipleSelection; }
            set
            {
                // The undo and redo callback writes the backing field directly, so replaying the
                // transaction does not record it again.
                var oldValue = _allowMultipleSelection;
                _allowMultipleSelection = value;
                TransactionRecruiter.EnlistPropertyItem(this, "AllowMultipleSelection",
                    oldValue, _allowMultipleSelection, (newMultipleSelectionProperty, _) => _allowMultipleSelection = newMultipleSelectionProperty,
                    TransactionHints.Semantic);
            }
        }
        #endregion
    }
}
