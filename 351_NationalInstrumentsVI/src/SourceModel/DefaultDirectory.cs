/*
 * Defines a node with a single path-typed output and no inputs. It is created through an XML
 * parser factory and lays itself out as an icon or a list. For compilation it becomes a DFIR
 * primitive. The terminal list is fixed at construction and exposed for serialization through
 * NodeTerminalsPropertySymbol.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Primitive that returns the path of the default directory.
	/// </summary>
	/// <remarks>
	/// The description for the <see cref="DefaultDirectory"/> is located in Primitives.Documentation.xml.
	/// </remarks>
	public class DefaultDirectory : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
	{
        /// <summary> <c>PropertySymbol</c> for the <see cref="NodeTerminals"/> property. </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<DefaultDirectory>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #region Private Fields
        private const string ElementName = "DefaultDirectory";
        /// <summary>
        /// Set once in the constructor and never replaced. Index 0 is the only terminal and holds
        /// the output.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        #endregion
	    #region Constructors
	    /// <summary>
	    /// Private, so instances come only from Create, which runs Initialize after the terminal
	    /// exists.
	    /// </summary>
	    private DefaultDirectory()
		{
			NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path, "path");
			// A one-element list, which OutputTerminal reads at index 0.
			_terminals = ReadOnlyList.ToReadOnlyList(outputTerminal);
            // Applied during construction so the node has icon bounds and a hotspot before
            // Initialize.
            SetIconViewGeometry();
		}
		#endregion

		#region Properties
        /// <summary>
        /// The output terminal.
        /// </summary>
		public NodeTerminal OutputTerminal
		{
			get { return _terminals[0]; }
		}

		/// <inheritdoc/>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}
		#endregion

		#region Factory Methods
		/// <summary>
		/// Factory method.
		/// </summary>
		/// <param name="elementCreateInfo">Create info.</param>
		/// <returns>DefaultDirectory.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static DefaultDirectory Create(IElementCreateInfo elementCreateInfo)
		{
			DefaultDirectory result = new DefaultDirectory();
			result.Initialize(elementCreateInfo);
			return result;
		}
		#endregion

		#region Overrides
		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint is handled first. The icon template resets fixed geometry, and any
			// other template uses the list layout.
			if (hints.HasTemplateHint())
			{
                if (this.Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
			}
            else if (hints.HasBoundsHint())
            {
                // With only a bounds hint, just the outputs of the list view are rearranged, which
                // here is the single path output.
                this.ArrangeListViewOutputs();
            }
		}

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and sets a 30 by 30 box.
            this.Bounds = new SMRect(this.Left, this.Top, 30f, 30f);

            // Takes the first and only terminal. The hotspot (30,15) puts it at the midpoint of
            // the right edge.
            NodeTerminal outputTerminal = _terminals.OfType<NodeTerminal>().ToArray()[0];
            outputTerminal.Hotspot = new SMPoint(30f, 15f);
        }
		#endregion

		#region IDfirBuilderNodeProvider Members
		/// <inheritdoc/>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The DFIR node is built without using terminalInfo or helper, and null is passed as
			// its only argument.
			return Dfir.DefaultDirectoryPrimitive.Create(null);
		}
		#endregion
	}
}
