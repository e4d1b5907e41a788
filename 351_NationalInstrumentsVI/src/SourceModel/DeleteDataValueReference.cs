/*
 * Defines a node with four fixed terminals: error out and data value as outputs, then error in and
 * data value reference as inputs. The list order is set in the constructor. The public accessors
 * and the icon hotspots index into it by position. For compilation the node becomes a DFIR
 * primitive. The error-in terminal gets its own help identifier, and the other terminals use the
 * base one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.SourceModel.Node;
using Direction = NationalInstruments.SourceModel.Direction;

using VITypes = NationalInstruments.VI.VITypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Deletes a Data Value Reference.
    /// </summary>
    /// <remarks> The description for the <see cref="DeleteDataValueReference"/> is located in Primitives.Documentation.xml. </remarks>
    public class DeleteDataValueReference : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        #region Constructors
        /// <summary>
        /// Private, so instances come only from Create, which always calls Initialize afterwards.
        /// </summary>
        private DeleteDataValueReference()
        {
            // Outputs come first, then inputs. ErrorOutTerminal reads index 0, ValueOutTerminal 1,
            // ErrorInTerminal 2 and ReferenceInTerminal 3.
            IReadOnlyList<NodeTerminal> terminals = ReadOnlyList.Create(
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"), 
                new NodeTerminal(Direction.Output, SolvaNia.Void, "data value"), 
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"),
                new NodeTerminal(Direction.Input, VITypes.VoidDataValueReference, "data value reference")
            );
            // Assigned once. The readonly field means the terminal set cannot change after
            // construction.
            _terminals = terminals;
            // Applied during construction so the node has icon geometry before Initialize.
            SetIconViewGeometry();
        }
        #endregion
        
        /// <summary>
        /// A description of component.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        
        /// <summary>
        /// A name of XML element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
        /// <summary>
        /// Creates a <c>DeleteDataValueReference</c> primitive.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        /// <returns><c>DeleteDataValueReference</c> primitive.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static DeleteDataValueReference Create(IElementCreateInfo elementCreateInfo)
        {
            DeleteDataValueReference result = new DeleteDataValueReference();
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint is handled first. Icon gets fixed geometry and other templates use
            // the list layout.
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
                // With only a bounds hint, just the list-view outputs are rearranged.
                ArrangeListViewOutputs();
            }
        }
        
        private void SetIconViewGeometry()
        {
            // A 40 by 40 box at the current position. Outputs sit on the right edge (x=40) and
            // inputs on the left (x=0). The error terminals are at y=35 and the data terminals at
            // y=5.
            Bounds = new SMRect(Left, Top, 40, 40);

            // All elements are NodeTerminal, so indices here match the constructor order.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Index 0 is error out at the bottom right and index 1 is data value at the top right.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            // Index 2 is error in at the bottom left and index 3 is the reference at the top left.
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }
        
#region IDfirBuilderNodeProvider Members
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is built without using terminalInfo or helper, and null is passed as
            // its argument.
            return VI.Dfir.DeleteDataValueReferencePrimitive.Create(null);
        }
#endregion

        #region Public member

        /// <summary>
        /// The reference to delete in an input terminal of the primitive.
        /// </summary>
        public NodeTerminal ReferenceInTerminal { get { return _terminals[3]; } }

        /// <summary>
        /// Error in.
        /// </summary>
		public NodeTerminal ErrorInTerminal
        {
            get { return _terminals[2]; }
        }
        
        /// <summary>
        /// The deleted value output terminal.
        /// </summary>
		public NodeTerminal ValueOutTerminal 
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Error out.
        /// </summary>
		public NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[0]; }
        }
        #endregion

        private const string OverrideString = "error in";
        
        #region Terminal Help ID Strings

        /// <inheritdoc/>
	    public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
		{
			// Passes the error-in terminal with the id SpecificKind followed by ".error in", and
			// the base method as the fallback for other terminals. For a SpecificKind of "K",
			// error in maps to "K.error in".
			return OverrideTerminalId.OverrideSpecificTerminalId(terminal, this.ErrorInTerminal, this.SpecificKind + ".error in", base.TerminalSpecificKind);
		}
                #endregion

        /// <summary>
        /// PropertySymbol for the <see cref="NodeTerminals"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "Do not warn about calling an inherited property on a generic type.")]        
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<DeleteDataValueReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Used for both the XML element name and the parser factory registration, so both resolve
        /// to the same name.
        /// </summary>
        private const string ElementName = "DeleteDataValueReference";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }
}
