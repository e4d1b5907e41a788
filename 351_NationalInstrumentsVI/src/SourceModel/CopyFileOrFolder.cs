using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using static NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Copies a file or folder to a target path, which may be chosen in a dialog box.
    /// </summary>
    public class CopyFileOrFolder : Node, IDfirBuilderNodeProvider
    {
        #region Internals

        private const string ElementName = "CopyFileOrFolder";
        private readonly OwnerComponentCollection _terminals;

        private const string PromptOverrideString = "prompt";
        private const string OverwriteOverrideString = "overwrite";
        private const string TargetPathOverrideString = "target path";

        private CopyFileOrFolder()
        {
            // The property accessors below read terminals by index, so this order must not change.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, @"error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, @"cancelled"),
                new NodeTerminal(Direction.Output, SolvaNia.Path, @"new path"),
                new NodeTerminal(Direction.Input, SolvaNia.String, @"prompt (Choose or enter target path for copy)"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, @"error in"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, @"overwrite (F)"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, @"target path (use dialog)"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, @"source path")
            };

            // The icon geometry is set here so that a new node has bounds and hotspots before any
            // view hint arrives.
            SetIconViewGeometry();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The error out output terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// The cancel output terminal.
        /// </summary>
        public NodeTerminal CanceledTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// The new target path out terminal.
        /// </summary>
        public NodeTerminal TargetPathOutTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// The prompt input terminal.
        /// </summary>
        public NodeTerminal PromptTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// The error in input terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// The overwrite input terminal.
        /// </summary>
        public NodeTerminal OverwriteTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// The target path input terminal.
        /// </summary>
        public NodeTerminal TargetPathInTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// The source path input terminal.
        /// </summary>
        public NodeTerminal SourcePathInTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// The node terminal property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<CopyFileOrFolder>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdocs />
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Returns the XML name of this object.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates a new <see cref="CopyFileOrFolder" />.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to initialize the node.</param>
        /// <returns>The new <see cref="CopyFileOrFolder" /></returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CopyFileOrFolder Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new CopyFileOrFolder();
            ret.Initialize(elementCreateInfo);
            return ret;
        }
        #endregion

        #region Views

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change redoes the whole layout, while a bounds change only repositions
            // the outputs in list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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
            // The icon is 40 by 40; outputs sit on the right edge (x = 40) and inputs on the left
            // edge (x = 0), except the prompt, which sits on the top edge.
            Bounds = new SMRect(Left, Top, 40, 40);

            // Hotspot indices follow the terminal order in the constructor: 0 is error out and 7
            // is source path.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 05);
            terminals[3].Hotspot = new SMPoint(15, 00);
            terminals[4].Hotspot = new SMPoint(00, 35);
            terminals[5].Hotspot = new SMPoint(00, 25);
            terminals[6].Hotspot = new SMPoint(00, 15);
            terminals[7].Hotspot = new SMPoint(00, 05);
        }
        #endregion

        #region IDfirBuilderProvider

        /// <summary>
        /// Builds the <see cref="NationalInstruments.Dfir.Node"/> that represents this "Node".
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>The Dfir Node in the Dfir Graph.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used; the primitive is created without any
            // node-specific configuration.
            return CopyFileOrFolderPrimitive.Create(null);
        }
        #endregion

        #region Terminal Ids

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the prompt, overwrite and target path terminals get specific kinds, such as
            // "<SpecificKind>.prompt"; the other terminals keep the base kind.
            var targetTerminals = new [] { PromptTerminal, OverwriteTerminal, TargetPathInTerminal};
            // Each value must stay at the same position as its terminal in the array above,
            // because the two arrays are matched by index.
            var overrideValues = new[] { string.Concat(SpecificKind, ".", PromptOverrideString), string.Concat(SpecificKind, ".", OverwriteOverrideString), string.Concat(SpecificKind, ".", TargetPathOverrideString) };
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, targetTerminals, overrideValues, base.TerminalSpecificKind);

        }

        #endregion
    }
}
