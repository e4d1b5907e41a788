#region Using Directives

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
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

#endregion Using Directives

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Diagram node that sets a named attribute on a waveform; its seven terminals are fixed at
   /// construction and are never added or removed afterwards.
   /// </summary>
   public class SetWaveformAttribute : Node, IDataTypeReferenceOwner, IDfirBuilderNodeProvider
   {
      #region Private Variables

      private const string ElementName = nameof(SetWaveformAttribute);
      private readonly OwnerComponentCollection _terminals;
      private ValriTor _waveformDataType;

      #endregion Private Variables

      #region Private Constructors

      private SetWaveformAttribute()
      {
         // Order matters: the terminal properties, the icon hotspots and the help suffix table all
         // index this list by position (outputs 0 to 2, inputs 3 to 6), so any reorder must change
         // all three together.
         _terminals = new OwnerComponentCollection(this)
         {
            new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"), // ErrorOutTerminal
            new NodeTerminal(Direction.Output, SolvaNia.Boolean, "replaced"), // OldValueOutTerminal
            new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "waveform out"), // WaveformOutTerminal
            new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"), // ErrorInTerminal
            new NodeTerminal(Direction.Input, SolvaNia.Variant, "value"), // NewValueInTerminal
            new NodeTerminal(Direction.Input, SolvaNia.String, "name"), // NameTerminal
            new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform") // WaveformInTerminal
         };

         // Gives a fresh node its iconic size and hotspots before Initialize runs, so it has
         // geometry even if no view hint ever arrives.
         SetIconViewGeometry();
      }

      #endregion Private Constructors

      #region Public Properties

      /// <summary>
      /// Gets the error out terminal.
      /// </summary>
      public NodeTerminal ErrorOutTerminal => _terminals.OfType<NodeTerminal>().ElementAt(0);

      /// <summary>
      /// Gets the Old Value Out terminal.
      /// </summary>
      public NodeTerminal OldValueOutTerminal => _terminals.OfType<NodeTerminal>().ElementAt(1);

      /// <summary>
      /// Gets the Waveform Out terminal.
      /// </summary>
      public NodeTerminal WaveformOutTerminal => _terminals.OfType<NodeTerminal>().ElementAt(2);

      /// <summary>
      /// Gets the Error In terminal.
      /// </summary>
      public NodeTerminal ErrorInTerminal => _terminals.OfType<NodeTerminal>().ElementAt(3);

      /// <summary>
      /// Gets the New Value In terminal.
      /// </summary>
      public NodeTerminal NewValueInTerminal => _terminals.OfType<NodeTerminal>().ElementAt(4);

      /// <summary>
      /// Gets the Name terminal.
      /// </summary>
      public NodeTerminal NameTerminal => _terminals.OfType<NodeTerminal>().ElementAt(5);

      /// <summary>
      /// Gets the Waveform In terminal.
      /// </summary>
      public NodeTerminal WaveformInTerminal => _terminals.OfType<NodeTerminal>().ElementAt(6);

      /// <inheritdoc />
      public override IEnumerable<Element> Components
      {
         get { return _terminals; }
      }

      /// <inheritdoc />
      public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

      /// <summary>
      /// Specifies the node terminals collection.
      /// </summary>
      public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetWaveformAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
      #endregion Public Properties

      /// <summary>
      /// Constructs a new SetWaveformAttribute instance from the specified create info.
      /// </summary>
      /// <param name="elementCreateInfo">The create info.</param>
      /// <returns> SetWaveformAttribute instance.</returns>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static SetWaveformAttribute Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new SetWaveformAttribute();
         element.Initialize(elementCreateInfo);
         return element;
      }

      /// <inheritdoc />
      public override void EnsureView(EnsureViewHints hints)
      {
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

      #region Private Helper Methods

      /// <summary>
      /// Iconic layout is a 40 by 40 box with outputs on the right edge (x = 40) and inputs on the
      /// left edge (x = 0); the y values of 5, 15, 25 and 35 put rows 10 units apart.
      /// </summary>
      private void SetIconViewGeometry()
      {
         // Keeps the current Left and Top so the icon resizes in place instead of moving.
         Bounds = new SMRect(Left, Top, 40.0f, 40.0f);
         var terminals = _terminals.OfType<NodeTerminal>().ToArray();
         terminals[0].Hotspot = new SMPoint(40.0f, 35.0f);
         terminals[1].Hotspot = new SMPoint(40.0f, 15.0f);
         terminals[2].Hotspot = new SMPoint(40.0f, 5.0f);

         terminals[3].Hotspot = new SMPoint(0, 35.0f);
         terminals[4].Hotspot = new SMPoint(0, 25.0f);
         terminals[5].Hotspot = new SMPoint(0, 15.0f);
         terminals[6].Hotspot = new SMPoint(0, 5.0f);
      }

      #endregion Private Helper Methods

      #region IDfirBuilderNodeProvider implementation

      /// <inheritdoc/>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
      {
         // The builder ignores terminalInfo and helper and always creates the same primitive.
         return Dfir.SetWaveformAttributePrimitive.Create(null);
      }

      #endregion IDfirBuilderNodeProvider implementation

      #region IDocumentationProvider Implementation

      /// <inheritdoc/>
      protected override IDocumentation CreateDocumentation()
      {
         // Only the text after the last colon is used, so "Domain:SetWaveformAttribute" becomes
         // "SetWaveformAttribute"; a kind with no colon is passed through whole.
         var specificKindForWebService = SpecificKind.Split(':').Last(); // Replace full SK with only suffix
         return ResourceBasedDocumentation.Retrieve(Host, this, specificKindForWebService);
      }

      #endregion

      #region IElementDefinition Implementation

      /// <inheritdoc/>
      public override string SpecificKind
      {
         get
         {
            // A digital waveform on the input terminal reports a different kind, which changes
            // both the documentation lookup and every terminal help id.
            var isDigitalWaveform = WaveformDataType.IsDigitalWaveform();
            return DomainName + ":" + (isDigitalWaveform ? "SetDigitalWaveformAttribute" : ElementName);
         }
      }

      #endregion IElementDefinition Implementation

      #region Terminal Help
      /// <summary>
      /// Gets a read-only collection of suffixes used to build external help identifiers for terminals
      /// on the Set Waveform Attribute primitive. 
      /// The index of each suffix in the returned collection matches the index of the terminal in the node's Terminals collection.
      /// </summary>
      public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;

      /// <summary>
      /// Maps a terminal to its help suffix by its position in Terminals; a terminal that is not
      /// found (index -1) or lies past the table throws ArgumentException.
      /// </summary>
      private string TerminalHelpIdentifier(Terminal terminal)
      {
         var index = Terminals.IndexOf(terminal);

         if (index < 0 || index >= _terminalHelpIdSuffixes.Length)
         {
            throw new ArgumentException($"Invalid terminal passed to node {SpecificKind}");
         }

         return _terminalHelpIdSuffixes[index];
      }

      /// <inheritdoc />
      public override string TerminalSpecificKind(Terminal terminal)
      {
         // For example, SpecificKind "Domain:SetWaveformAttribute" with the name terminal gives
         // "Domain:SetWaveformAttribute.name".
         return SpecificKind + TerminalHelpIdentifier(terminal);
      }

      /// <summary>
      /// Entries must stay in the same order as the terminals built in the constructor, because
      /// TerminalHelpIdentifier indexes this array by terminal position.
      /// </summary>
      private static readonly string[] _terminalHelpIdSuffixes = new[]
      {
         ".error out",
         ".replaced",
         ".waveform out",
         ".error in",
         ".value",
         ".name",
         ".waveform"
      };
      
      #endregion Terminal Help

      #region Expose Properties

      /// <summary>
      /// Gets or sets the dataType of Waveform.
      /// </summary>
      public ValriTor WaveformDataType
      {
         // The getter reads the input terminal rather than the backing field, so the terminal's
         // type is the value that counts.
         get { return WaveformInTerminal.DataType;}
         
         set
         {
            // Returning early on an unchanged value keeps no-op sets out of the transaction.
            if (value == _waveformDataType)
            {
               return;
            }
            // Enlists the old and new values before changing anything, so an undo can restore the
            // field through the setter callback.
            TransactionRecruiter.EnlistPropertyItem(this, nameof(WaveformDataType), _waveformDataType, value, (v, _) => _waveformDataType = v, TransactionHints.Semantic);
            _waveformDataType = value;
            // The input and the waveform output terminals are kept in step with the field; the
            // getter reads the input terminal.
            WaveformInTerminal.DataType = value;
            WaveformOutTerminal.DataType = value;
         }
      }

      /// <summary>
      /// Specifies the waveform data type property.
      /// </summary>
      public static readonly PropertySymbol WaveformDataTypePropertySymbol = ExposeStaticProperty<SetWaveformAttribute>(
         nameof(WaveformDataType),
         obj => obj.WaveformDataType,
         (obj, value) => obj.WaveformDataType = (ValriTor)value,
         PropertySerializers.DataTypeSerializer,
         ValriTor.Unset);

      /// <inheritdoc />
      public ValriTor GetOwnedDataType(PropertySymbol symbol)
      {
         return WaveformDataType;
      }

      /// <inheritdoc />
      public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
      {
         WaveformDataType = dataType;
      }

      #endregion
   }
}
