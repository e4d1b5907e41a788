using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// Build Cluster Array node.
  /// </summary>
  public class BuildClusterArray : VerticalGrowNode
  {
    /// <summary>
    /// Identifier of the output terminal, which is always added first and so sits at index 0.
    /// </summary>
    private const string CreatedArrayClusterTerminalIdentifier = "out";
    private const string ElementTerminalDescription = "element";
    private const string ElementName = "BuildClusterArray";

    /// <summary>
    /// Gets the xml element name used to persist this node.
    /// </summary>
    public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    /// <summary>
    /// Factory method used by the xml parser.
    /// </summary>
    /// <param name="elementCreateInfo"> Information needed for deserialization.</param>
    /// <returns> A BuildClusterArray instance built using the parse info provided.</returns>
    [XmlParserFactoryMethod(BuildClusterArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static BuildClusterArray Create(IElementCreateInfo elementCreateInfo)
    {
      // Initialize runs after the constructor, so persisted state replaces the default single
      // input.
      var bca = new BuildClusterArray();
      bca.Initialize(elementCreateInfo);
      return bca;
    }

    /// <summary>Initializes a new instance of the <see cref="BuildClusterArray"/> class. </summary>
    protected BuildClusterArray()
    {
      Width = 40.0f;

      // Added before any chunk terminals so the output stays at index 0, as
      // ClusterArrayOutTerminal and GetElementInTerminal assume.
      AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Void, CreatedArrayClusterTerminalIdentifier,
                                    TerminalHotspots.CreateOutputTerminalHotspot(
                                      TerminalSize.Small, Width)));

      // Starts with one element input, matching the default of 1 given to
      // ExposeVerticalChunkCountProperty below.
      this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);

      this.RecalculateNodeHeight();
    }

    /// <inheritdoc />
    public override void AcceptVisitor([NotNull] IElementVisitor visitor)
    {
      if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
      {
        virtualInstrumentVisitor.VisitBuildClusterArray(this);
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }

    /// <inheritdoc />
    public override void EnsureView(EnsureViewHints hints)
    {
      if (hints.HasTemplateHint())
      {
        // Width is set before the hotspot is rebuilt because the output hotspot is positioned from
        // Width.
        if (Template == ViewElementTemplate.IconView)
        {
          Width = 40.0f;
          Terminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
        }
        else
        {
          Width = 150.0f;

          NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(
            Width,
            ListViewHeaderHeight);
        }

        // ArrangeTerminals gives the bottom of the laid-out terminals; adding BottomMargin yields
        // the full node height.
        Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.OutputLeftInputRight) + BottomMargin;
      }
      else if (hints.HasBoundsHint())
      {
        ArrangeListViewOutputs();
      }
    }

    /// <summary>Gets the terminal representing the created cluster array. </summary>
    public NodeTerminal ClusterArrayOutTerminal
    {
      get
      {
        return NodeTerminals.First();
      }
    }

    /// <summary>
    /// Gets the <see cref="NodeTerminal"/> at the specified zero-based index, as laid out on screen.
    /// </summary>
    public NodeTerminal GetElementInTerminal(int index)
    {
      // The index is not range-checked here; values outside the chunk range fail inside ElementAt.
      return this.NodeTerminals.ElementAt(FixedTerminalCount + index);
    }

    /// <inheritdoc/>
    public override int FixedTerminalCount
    {
      get
      {
        return 1;
      }
    }

    /// <summary>
    /// Gets the minimum chunk count for this element.
    /// </summary>
    public override int MinimumVerticalChunkCount
    {
      get
      {
        return 1;
      }
    }

    /// <inheritdoc />
    public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
    {
      return 1;
    }

    /// <inheritdoc />
    public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
    {
      return new List<WireableTerminal>
      {
        new NodeTerminal(Direction.Input, SolvaNia.Void, ElementTerminalDescription, TerminalHotspots.Input1)
      };
    }

    /// <inheritdoc />
    public override float OffsetForVerticalChunk(int chunkIndex = 0)
    {
      return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
    }

    /// <inheritdoc />
    public override float NodeHeightForVerticalChunkCount(int chunkCount)
    {
      float height = TopMargin;

      for (int i = 0; i < chunkCount; i++)
      {
        height += GetVerticalChunkHeight(i);
      }

      return height + BottomMargin;
    }

    /// <inheritdoc/>
    public override float TerminalHeight
    {
      get
      {
        return Template == ViewElementTemplate.ListView ? 15.0f : 10.0f;
      }
    }

    /// <inheritdoc/>
    public override float TerminalHotspotVerticalOffset
    {
      get
      {
        return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
      }
    }

    /// <inheritdoc />
    public override float TopMargin
    {
      get
      {
        // With the toggle off, space is reserved above the inputs: in icon view two terminal
        // heights (2 * 10 = 20), in list view the header plus one terminal height (H + 15).
        return VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled
                ? (Template == ViewElementTemplate.ListView ? ListViewHeaderHeight : 0.0f)
                : Template == ViewElementTemplate.ListView ? ListViewHeaderHeight + TerminalHeight
                                                           : TerminalHeight * 2.0f;
      }
    }

    /// <summary>
    /// Gets the bottom margin for this element.
    /// </summary>
    public override float BottomMargin
    {
      get
      {
        return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0.0f;
      }
    }

    /// <inheritdoc/>
    public override float GetVerticalChunkHeight(int chunkIndex)
    {
      return TerminalHeight;
    }

    /// <inheritdoc/>
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
      // FixedTerminalCount - 1 is 0, the output terminal; every other terminal is an element
      // input.
      if (terminal.Index != FixedTerminalCount - 1)
      {
        var doc = new Documentation(ResourceBasedDocumentation.RetrieveForTerminal(Host, this, ResourceBasedDocumentation.GetResourceBaseName(this) + "_Element"));
        // Unlike BuildCluster, the raw terminal index is used here, so the first input is
        // formatted as 1.
        doc.Name = string.Format(CultureInfo.InvariantCulture, doc.Name, terminal.Index);
        return doc;
      }

      return base.CreateDocumentationForTerminal(terminal);
    }

    private string TerminalHelpIdentifier(Terminal terminal)
    {
      // Index 0 is the output; the returned suffix selects the help key appended to SpecificKind.
      return terminal.Index == FixedTerminalCount - 1 ? ".created cluster array" : ".element";
    }

    /// <inheritdoc />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      return SpecificKind + TerminalHelpIdentifier(terminal);
    }

    /// <summary>
    /// <para>Defines a vertical chunk count property that can be set on the BuildClusterArray.</para>
    /// </summary>
    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP0012:PropertyShouldNotMatchFieldName", Justification = "Symbol is read-only field of string.")]
    public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<BuildClusterArray>(1);

    /// <summary>
    /// Exposes the node terminals as a read-only property, serialized with their connected variable references.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<BuildClusterArray>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
  }
}
