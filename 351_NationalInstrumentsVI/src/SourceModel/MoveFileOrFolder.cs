/*
 * Models a fixed-shape diagram node with three outputs and five inputs. Instances come only from
 * the parser factory Create, which builds the terminals and then calls Initialize. The order of
 * terminals in the constructor is the contract: the named terminal getters, the icon hotspot table
 * and the specific-kind overrides all find terminals by position. EnsureView switches between the
 * fixed 40 by 40 icon geometry and the base list-view layout. BuildDfirNode turns the node into a
 * MoveFileOrFolderPrimitive for compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using CommonModelDirection = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a wrapper for the Move File/Folder Primitive.
    /// </summary>
    public class MoveFileOrFolder : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary> The name of the source model element.
        /// </summary>
        private const string ElementName = "MoveFileOrFolder";

        /// <summary>
        /// Holds the eight terminals in constructor order; inserting, removing or reordering
        /// entries shifts every index-based getter and the hotspot table in SetIconViewGeometry.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>Exposes the node terminals to the Dfir.</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<MoveFileOrFolder>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Private so that instances come from Create, which follows construction with Initialize.
        /// </summary>
        private MoveFileOrFolder()
        {
            // Outputs take indices 0 to 2 and inputs 3 to 7; the getters below cast back to
            // NodeTerminal at these fixed positions.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(CommonModelDirection.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(CommonModelDirection.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(CommonModelDirection.Output, SolvaNia.Path, "new path"),
                new NodeTerminal(CommonModelDirection.Input, SolvaNia.String, "prompt (Choose or enter target path for move)"),
                new NodeTerminal(CommonModelDirection.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(CommonModelDirection.Input, SolvaNia.Boolean, "overwrite (F)"),
                new NodeTerminal(CommonModelDirection.Input, SolvaNia.Path, "target path (use dialog)"),
                new NodeTerminal(CommonModelDirection.Input, SolvaNia.Path, "source path")
            };
            SetIconViewGeometry();
        }

        /// <summary>The error out terminal.</summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[0];
            }
        }

        /// <summary>The canceled terminal.</summary>
        public NodeTerminal CanceledTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[1];
            }
        }

        /// <summary>The target path out terminal.</summary>
        public NodeTerminal TargetPathOutTerminal
        {
            get
            {
                // Index 2 is the Path output labelled new path, exposed under the name
                // TargetPathOutTerminal.
                return (NodeTerminal) _terminals[2];
            }
        }

        /// <summary>The prompt terminal.</summary>
        public NodeTerminal PromptTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[3];
            }
        }

        /// <summary>The error in terminal.</summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[4];
            }
        }

        /// <summary>The overwrite terminal.</summary>
        public NodeTerminal OverwriteTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[5];
            }
        }

        /// <summary>The target path in terminal.</summary>
        public NodeTerminal TargetPathInTerminal
        {
            get
            {
                return (NodeTerminal) _terminals[6];
            }
        }

        /// <summary>The source path in terminal.</summary>
        public NodeTerminal SourcePathInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[7];
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components 
        { 
            // Returns the terminal collection itself, so the components are exactly the eight
            // terminals.
            get { return _terminals;}
        }
        
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // Uses the same ElementName and namespace as the XmlParserFactoryMethod attribute
                // on Create, so a saved node is parsed back through that factory.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Object containing create information about this model element.</param>
        /// <returns>The newly created model element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static MoveFileOrFolder Create(IElementCreateInfo elementCreateInfo)
        {
            MoveFileOrFolder node = new MoveFileOrFolder();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Default values for the precompiler.
        /// </summary>
        /// <param name="hints">Hints for ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint is checked first, so when both hints are present only the template
            // branch runs.
            if (hints.HasTemplateHint())
            {
                // The icon template reapplies the fixed geometry; any other template falls through
                // to the base list-view arrangement.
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
                // With only a bounds hint, just the output terminals are rearranged.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and forces the icon to 40 by 40.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Every component is a NodeTerminal, so this array has the same indices as _terminals.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 40): error out at y 35, cancelled at 25 and new
            // path at 5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // The prompt input is the only terminal on the top edge, at x = 15.
            terminals[3].Hotspot = new SMPoint(15, 0);
            // The remaining inputs sit on the left edge (x = 0): error in at y 35, overwrite at
            // 25, target path at 15 and source path at 5.
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 25);
            terminals[6].Hotspot = new SMPoint(0, 15);
            terminals[7].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc cref="IDfirBuilderNodeProvider" />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Neither the terminal info nor the helper is used; every node yields the result of
            // Create(null).
            return MoveFileOrFolderPrimitive.Create(null);
        }

        /// <summary>
        /// These are suffixes appended to SpecificKind for the three terminals whose kind differs
        /// from the base one.
        /// </summary>
        private const string PromptOverrideString = "prompt";

        private const string OverwriteOverrideString = "overwrite";

        private const string TargetPathOverrideString = "target path";

        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // This terminal array and the string array below line up by index, so reordering one
            // without the other pairs a terminal with the wrong kind.
            var nodeTerminalArray = new NodeTerminal[] {PromptTerminal, OverwriteTerminal, TargetPathInTerminal};
            var overridesArray = new[]
            {
                $"{SpecificKind}.{PromptOverrideString}", $"{SpecificKind}.{OverwriteOverrideString}",
                $"{SpecificKind}.{TargetPathOverrideString}"
            };
            // For OverwriteTerminal, the matching entry is SpecificKind followed by ".overwrite";
            // base.TerminalSpecificKind is passed along as a delegate.
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal,
                nodeTerminalArray,
                overridesArray,
                base.TerminalSpecificKind);
        }
    }
}
