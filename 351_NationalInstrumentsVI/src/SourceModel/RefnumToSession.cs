/*
 * Models a block-diagram node that takes a refnum and an error cluster and outputs a UInt64
 * session value and an error cluster. Unlike the configurable primitives, it derives directly from
 * Node and implements IDfirBuilderNodeProvider, so BuildDfirNode produces its compiler node. Its
 * four plain terminals are fixed at construction in the order error out, Session, error in,
 * Refnum, and that order drives the terminal properties and the icon hotspots. A static property
 * symbol exposes the fixed terminals with a connected-reference serializer, and EnsureView chooses
 * between a 40 by 40 icon and list-view arrangement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.VI.SourceModel
{
   public class RefnumToSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
   {
      private RefnumToSession()
      {
         // None of the terminals is configurable, and nothing replaces them after construction, so
         // the list can stay readonly.
         var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
         var sessionOut = new NodeTerminal(Direction.Output, SolvaNia.UInt64, "Session");
         var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
         var referenceIn = new NodeTerminal(Direction.Input, SolvaNia.GenericRefnum, "Refnum");

         // The element type is inferred as NodeTerminal from the arguments; index order is error
         // out, Session, error in, Refnum.
         _terminals = ReadOnlyList.Create(errorOut, sessionOut, errorIn, referenceIn);
         SetIconViewGeometry();
      }

      /// <summary>
      /// Both parameters are ignored; every call returns a fresh RefnumToSessionPrimitive created
      /// with a null argument.
      /// </summary>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
      {
         return RefnumToSessionPrimitive.Create(null);
      }

      /// <summary>
      /// Gets the output <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal ErrorOutTerminal
      {
         get { return _terminals[0]; }
      }

      /// <summary>
      /// Gets the output <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal SessionOutTerminal
      {
         get { return _terminals[1]; }
      }

      /// <summary>
      /// Gets the input <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal ErrorInTerminal
      {
         get { return _terminals[2]; }
      }

      /// <summary>
      /// Gets the input <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal ReferenceInTerminal
      {
         get { return _terminals[3]; }
      }

      /// <inheritdoc />
      public override IEnumerable<Element> Components
      {
         get { return _terminals; }
      }

      /// <inheritdoc/>
      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }

      #region Element infrastructure

      /// <summary>
      /// Shares ElementName and namespace with XmlElementName, so saved and parsed element names
      /// agree.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static RefnumToSession Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new RefnumToSession();
         // The private constructor is reachable only through this factory, which runs Initialize
         // before returning the element.
         element.Initialize(elementCreateInfo);
         return element;
      }

      #endregion


      /// <summary>
      /// Built once during type initialisation for RefnumToSession, using the
      /// NodeTerminalsConnectedFixedReferenceSerializer.
      /// </summary>
      public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RefnumToSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

      #region Autoformat recognizer

      /// <inheritdoc/>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template hint rebuilds the layout as icon or list; a bounds hint alone rearranges
         // outputs; no hint does nothing.
         if (hints.HasTemplateHint())
         {
            if (Template == ViewElementTemplate.Icon)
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
            this.ArrangeListViewOutputs();
         }
      }

      private void SetIconViewGeometry()
      {
         // Keeps Left and Top and resets the size to 40 by 40.
         Bounds = new SMRect(Left, Top, 40, 40);
         var terminals = _terminals.OfType<NodeTerminal>().ToArray();
         // Error terminals share the lower row (y = 35) and data terminals the upper row (y = 5),
         // with outputs on the right edge (x = 40) and inputs on the left (x = 0).
         terminals[0].Hotspot = new SMPoint(40, 35);
         terminals[1].Hotspot = new SMPoint(40, 5);

         terminals[2].Hotspot = new SMPoint(0, 35);
         terminals[3].Hotspot = new SMPoint(0, 5);
      }

      #endregion

      /// <summary>
      /// Readonly because there is no parse-time replacement of terminals in this class.
      /// </summary>
      private readonly IReadOnlyList<NodeTerminal> _terminals;
      private const string ElementName = "RefnumToSession";
   }
}
