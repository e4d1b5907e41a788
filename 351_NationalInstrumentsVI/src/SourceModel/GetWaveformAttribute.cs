using System;
using System.Collections.Generic;
using System.Diagnostics;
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
using NationalInstruments.VI.Dfir;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a GetWaveformAttribute node.
    /// </summary>
    public class GetWaveformAttribute : Node, IDataTypeReferenceOwner, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The namespace independent element name of this element
        /// </summary>
        private const string ElementName = "GetWaveformAttribute";
        /// <summary>
        /// Terminal order is positional: the getters below and both help-suffix tables index into
        /// this collection, so inserts and removals must keep error out, outputs, error in, inputs,
        /// waveform in.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        bool _getAllAttributes;
        ValriTor _waveformDataType;
        /// <summary>
        /// Creates an instance of <see cref="GetWaveformAttribute"/> with the supplied value for certain properties.
        /// </summary>
        /// <remarks>
        /// This constructor should only be called by the parent <see cref="Document"/> instance corresponding
        /// to the instantiation of the parent document, either when a new document is created, or after having parsed the
        /// xml. This constructor should not be called by any other object.
        /// </remarks>
        GetWaveformAttribute()
        {
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Variant, "value"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "found"),
                new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "duplicate waveform"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"),
                new NodeTerminal(Direction.Input, SolvaNia.Variant, "default value (empty Variant)"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "name"),
                new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform")
            };
            SetIconViewGeometry();
        }
        #region Terminals
        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];
        /// <summary>
        /// Gets the value out terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => (NodeTerminal)_terminals[1];
        /// <summary>
        /// Gets the found terminal.
        /// </summary>
        public NodeTerminal FoundTerminal => (NodeTerminal)_terminals[2];
        /// <summary>
        /// Gets the waveform out terminal.
        /// </summary>
        public NodeTerminal WaveformOutTerminal => (NodeTerminal)_terminals[3];
        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[4];
        /// <summary>
        /// Gets the default value terminal.
        /// </summary>
        public NodeTerminal? DefaultValueTerminal => _getAllAttributes ? null : (NodeTerminal)_terminals[5];
        /// <summary>
        /// Gets the name terminal.
        /// </summary>
        public NodeTerminal? NameTerminal => _getAllAttributes ? null : (NodeTerminal)_terminals[6];
        /// <summary>
        /// Gets the waveform in terminal.
        /// </summary>
        public NodeTerminal WaveformInTerminal => _getAllAttributes ? (NodeTerminal)_terminals[5] : (NodeTerminal)_terminals[7];
        #endregion
        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Factory method called by serialization
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The parsed element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetWaveformAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            var getWaveformAttribute = new GetWaveformAttribute();
            getWaveformAttribute.Initialize(elementCreateInfo);
            return getWaveformAttribute;
        }
        /// <summary>
        /// Ensures that the node's bounds and terminal locations are set up correctly.
        /// </summary>
        /// <param name="hints">Flags (combined using bitwise-or) that specify which parts of the
        /// view should be updated. If <c>EnsureViewHints.None</c> is specified, the method performs no work.</param>
        /// <seealso cref="NationalInstruments.SourceModel.Element.EnsureView"/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node; a bounds-only change re-arranges only
            // the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    if (_getAllAttributes)
                        SetIconViewGeometryForAllAttributes();
                    else
                        SetIconViewGeometry();
                }
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }
        /// <summary>
        /// Sets the geometry of the GetWaveformAttribute node in the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is a fixed 40 by 40 square; outputs sit on the right edge (x = 40) and
            // inputs on the left (x = 0), spaced 10 apart from y = 5 to y = 35.
            Bounds = new SMRect(Left, Top, 40, 40);
            // This indexes eight terminals, so it assumes the single-attribute layout; in
            // all-attributes mode only six exist and index 6 would be out of range.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 15);
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 25);
            terminals[6].Hotspot = new SMPoint(0, 15);
            terminals[7].Hotspot = new SMPoint(0, 5);
        }
        /// <summary>
        /// Builds the DFIR node from the source model node.
        /// </summary>
        /// <param name="terminalInfo">Information about the node's terminals.</param>
        /// <param name="helper">The plugin node DFIR builder helper.</param>
        /// <returns>The node following a call to Build()</returns>
        /// <seealso cref="PluginNodeCreator.CreateDfirNode"/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The mode is copied before any terminals are associated, so the compiler node is
            // expected to expose the terminal set that matches it.
            var getWaveformAttribute = GetWaveformAttributePrimitive.Create(null);
            getWaveformAttribute.GetAllAttributes = GetAllAttributes;
            terminalInfo.AssociateTerminalByIdentifier(ErrorOutTerminal.TerminalIdentifier, getWaveformAttribute.ErrorOutTerminal);
            terminalInfo.AssociateTerminalByIdentifier(ValueOutTerminal.TerminalIdentifier, getWaveformAttribute.ValueOutTerminal);
            terminalInfo.AssociateTerminalByIdentifier(FoundTerminal.TerminalIdentifier, getWaveformAttribute.FoundTerminal);
            terminalInfo.AssociateTerminalByIdentifier(WaveformOutTerminal.TerminalIdentifier, getWaveformAttribute.WaveformOutTerminal);
            terminalInfo.AssociateTerminalByIdentifier(ErrorInTerminal.TerminalIdentifier, getWaveformAttribute.ErrorInTerminal);
            // Default value and name exist only in single-attribute mode, which is why the
            // null-forgiving operators are valid inside this branch.
            if (!GetAllAttributes)
            {
                terminalInfo.AssociateTerminalByIdentifier(DefaultValueTerminal!.TerminalIdentifier, getWaveformAttribute.DefaultValueTerminal);
                terminalInfo.AssociateTerminalByIdentifier(NameTerminal!.TerminalIdentifier, getWaveformAttribute.NameTerminal);
            }
            terminalInfo.AssociateTerminalByIdentifier(WaveformInTerminal.TerminalIdentifier, getWaveformAttribute.WaveformInTerminal);
            return getWaveformAttribute;
        }
        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // SpecificKind is "domain:kind", so only the part after the last colon is used as the
            // documentation key.
            var specificKind = SpecificKind.Split(':').Last();
            var documentation = ResourceBasedDocumentation.Retrieve(Host, this, specificKind);
            return documentation;
        }
        /// <inheritdoc />
        /// <remarks>
        /// SpecificKind determines whether node's preliminary release class is obsolete/deprecated.
        /// IMPORTANT: modification of this return specific kind should always be accompanied by the
        /// creation of an upgrader. Circumventing this requirement could lead to broken back-compatibility. 
        /// Please check with your code reviewer if creation of an upgrader is actually not required. Otherwise, 
        /// please create an upgrader (under the VI/UpgradeSupport directory) and test it two ways: from older node 
        /// to newer node and from newer node to older node.
        /// </remarks>
        public override string SpecificKind => this.DomainName + ':' + (WaveformDataType.IsDigitalWaveform() ? "GetDigitalWaveformAttribute" : ElementName);
        
        /// <inheritdoc/>
        public IReadOnlyList<string> TerminalHelpIdSuffixes
        {
            get
            {
                if (!GetAllAttributes)
                {
                    return _terminalHelpIdSuffixesDefault;
                }
                return _terminalHelpIdSuffixesGetAllAttributes;
            }
        }
        static readonly string[] _terminalHelpIdSuffixesDefault = new[]
        {
                ".error out",
                ".value",
                ".found",
                ".duplicate waveform",
                ".error in",
                ".default value",
                ".name",
                ".waveform",
        };
        static readonly string[] _terminalHelpIdSuffixesGetAllAttributes = new[]
        {
                ".error out",
                ".values",
                ".names",
                ".duplicate waveform",
                ".error in",
                ".waveform",
        };
        /// <summary>
        /// Gets the terminal help id suffixes of the default mode terminals
        /// </summary>
        public static IReadOnlyList<string> TerminalHelpIdSuffixesDefault => _terminalHelpIdSuffixesDefault;
        /// <summary>
        /// Gets the terminal help id suffixes of the get all attributes mode terminals
        /// </summary>
        public static IReadOnlyList<string> TerminalHelpIdSuffixesGetAllAttributes => _terminalHelpIdSuffixesGetAllAttributes;
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            var terminalIndex = _terminals.IndexOf(terminal);
            // The suffix table is chosen by mode and has the same length as the terminal
            // collection in that mode: eight entries in single mode and six in all-attributes
            // mode.
            if (terminalIndex < 0 || terminalIndex >= TerminalHelpIdSuffixes.Count)
            {
                Debug.Fail("Invalid terminal passed to node " + SpecificKind);
                throw new ArgumentException("Invalid terminal passed to node " + SpecificKind);
            }
            return TerminalHelpIdSuffixes[terminalIndex];
        }
        /// <inheritdoc />
        /// <remarks>
        /// TerminalSpecificKind is used to provide the user with documentation specific to the
        /// terminal that implements the kind specified by <paramref name="terminal"/>.
        /// </remarks>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // For example, in single mode the name terminal gives SpecificKind followed by
            // ".name".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
        /// <summary>
        /// Gets or sets the GetAllAttributes mode flag
        /// </summary>
        public bool GetAllAttributes
        {
            get
            {
                return _getAllAttributes;
            }
            set
            {
                var oldValue = _getAllAttributes;
                _getAllAttributes = value;
                // Terminals are rebuilt only on a real change; rebuilding twice with the same
                // value would remove the wrong indices, since SetNodeTerminals assumes the
                // opposite layout.
                if (oldValue != _getAllAttributes)
                    SetNodeTerminals();
                // Undo restores only the field through this callback and does not rebuild
                // terminals, and the item is enlisted even when the value did not change.
                TransactionRecruiter!.EnlistPropertyItem(this, nameof(GetAllAttributes), oldValue, _getAllAttributes, (c, _) => _getAllAttributes = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the waveform data type.
        /// </summary>
        public ValriTor WaveformDataType
        {
            // The type is read from the live input terminal, not from the cached field, so it
            // follows the terminal that WaveformInTerminal points to in the current mode.
            get { return WaveformInTerminal.DataType; }
            set
            {
                // Comparing against the cached field skips no-op sets so no redundant transaction
                // item is enlisted.
                if (value == _waveformDataType)
                    return;
                TransactionRecruiter!.EnlistPropertyItem(this, nameof(WaveformDataType), _waveformDataType, value, (v, _) => _waveformDataType = v, TransactionHints.Semantic);
                _waveformDataType = value;
                // The waveform input and the duplicate waveform output both carry the chosen type.
                WaveformInTerminal.DataType = value;
                WaveformOutTerminal.DataType = value;
            }
        }

        /// <inheritdoc />
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            WaveformDataType = dataType;
        }

        /// <inheritdoc />
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return WaveformDataType;
        }
        /// <summary>
        /// The node terminals property symbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetWaveformAttribute>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The GetAllAttributes property symbol
        /// </summary>
        public static readonly PropertySymbol GetAllAttributesPropertySymbol = ExposeStaticProperty<GetWaveformAttribute>(nameof(GetAllAttributes), obj => (object)obj.GetAllAttributes, (obj, value) => obj.GetAllAttributes = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// The waveform data type property symbol
        /// </summary>
        public static readonly PropertySymbol WaveformDataTypePropertySymbol = ExposeStaticProperty<GetWaveformAttribute>(nameof(WaveformDataType), obj => (object)obj.WaveformDataType!, (obj, value) => obj.WaveformDataType = (ValriTor)value!, PropertySerializers.DataTypeSerializer, ValriTor.Unset);
        private void SetNodeTerminals()
        {
            // Outputs 1 and 2 are removed from the higher index first so the lower index stays
            // valid. After this the collection holds six entries in single mode and four in
            // all-attributes mode.
            _terminals.RemoveAt(2);
            _terminals.RemoveAt(1);
            if (_getAllAttributes)
            {
                // With four entries left (error out, duplicate waveform, error in, default value),
                // Count - 3 removes the default value input at index 1... wait: indices are 0
                // error out, 1 duplicate waveform, 2 error in, 3 default value, 4 name, 5
                // waveform; Count is 6, so this removes index 3 (default value), then Count is 5
                // and Count - 2 removes index 3 again (name), leaving waveform in at index 3
                // before the two outputs are inserted.
                _terminals.RemoveAt(_terminals.Count - 3);
                _terminals.RemoveAt(_terminals.Count - 2);
                // Inserting at 1 and then 2 puts the array outputs back where value and found
                // were, so the output indices used by the getters and the help suffixes stay the
                // same in both modes.
                _terminals.Insert(1, new NodeTerminal(Direction.Output, SolvaNia.VariantArray1D, "values"));
                _terminals.Insert(2, new NodeTerminal(Direction.Output, SolvaNia.StringArray1D, "names"));
                // Geometry is reassigned after each toggle because the rebuilt terminals are new
                // objects with no hotspot yet.
                SetIconViewGeometryForAllAttributes();
            }
            else
            {
                // These inserts run in ascending order on the four-entry all-attributes layout, so
                // each index is final once placed: 1 and 2 restore the outputs, then 5 and 6 put
                // the inputs before waveform in, which ends at index 7.
                _terminals.Insert(1, new NodeTerminal(Direction.Output, SolvaNia.Variant, "value"));
                _terminals.Insert(2, new NodeTerminal(Direction.Output, SolvaNia.Boolean, "found"));
                // The label here matches the one the constructor uses, so a node that has
                // been toggled back shows the same caption as a new one.
                _terminals.Insert(5, new NodeTerminal(Direction.Input, SolvaNia.Variant, "default value (empty Variant)"));
                _terminals.Insert(6, new NodeTerminal(Direction.Input, SolvaNia.String, "name"));
                SetIconViewGeometry();
            }
        }
        /// <summary>
        /// Sets the geometry of the GetWaveformAttribute node in the icon view for all attributes mode.
        /// </summary>
        private void SetIconViewGeometryForAllAttributes()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25); // Values Terminal          
            terminals[2].Hotspot = new SMPoint(40, 15); // Names Terminal          
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(0, 35);
            // Waveform in takes the top left slot (y = 5), the same place it has in
            // single-attribute mode, so wires on it do not move when the mode changes.
            terminals[5].Hotspot = new SMPoint(0, 5);
        }
    }
}
