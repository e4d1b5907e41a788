/*
 * Models a node that gathers values into a cluster: one output terminal for the created cluster
 * plus one input terminal per vertical chunk, with two inputs at creation. The output is added
 * before any chunk exists, so it always sits at index 0 and every input sits at its chunk index
 * plus FixedTerminalCount. Height comes from TopMargin, one TerminalHeight per chunk and
 * BottomMargin, each of which depends on whether the icon or list view template is active.
 * EnsureView re-lays the output hotspot and terminals when the template changes.
 */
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
  /// Build Cluster node.
  /// </summary>
  public class BuildCluster : VerticalGrowNode
  {
    /// <summary>
    /// Description of the output terminal; TerminalHelpIdentifier tells it apart from the inputs by
    /// reference, not by this text.
    /// </summary>
    private const string CreatedClusterTerminalIdentifier = "outCluster";
    private const string ElementTerminalDescription = "element";
    private const string ElementName = "BuildCluster";

    /// <summary>
    /// Gets the xml element name used to persist this node.
    /// </summary>
    public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    /// <summary>
    /// Factory method used by the xml parser.
    /// </summary>
    /// <param name="elementCreateInfo"> Information needed for deserialization.</param>
    /// <returns> A BuildCluster instance built using the parse info provided.</returns>
    [XmlParserFactoryMethod(BuildCluster.ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static BuildCluster Create(IElementCreateInfo elementCreateInfo)
    {
      var cluster = new BuildCluster();
      cluster.Initialize(elementCreateInfo);
      return cluster;
    }

    /// <summary>Initializes a new instance of the <see cref="BuildCluster"/> class. </summary>
    protected BuildCluster()
    {
      Width = 40.0f;

      // Added before SetVerticalChunkCount so it lands at index 0, which ClusterOutTerminal and
      // FixedTerminalCount of 1 rely on.
      AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Void, CreatedClusterTerminalIdentifier,
                                    TerminalHotspots.CreateOutputTerminalHotspot(
                                      TerminalSize.Small, Width)));

      // Creates two chunks, each holding one "element" input from CreateTerminalsForVerticalChunk,
      // growing the node downward.
      this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Down);

      // Runs after the chunks exist so the height counts both inputs: in icon view 0 + 10 + 10 + 0
      // gives 20.
      this.RecalculateNodeHeight();
    }

    /// <summary>Gets the terminal representing the created cluster. </summary>
    public NodeTerminal ClusterOutTerminal
    {
      get
      {
        return NodeTerminals.ElementAt(0);
      }
    }

    /// <summary>
    /// Gets the <see cref="NodeTerminal"/> at the specified zero-based chunk index.
    /// </summary>
    public NodeTerminal GetElementInTerminal(int chunk)
    {
      // Only indices 0 to VerticalChunkCount - 1 pass; anything else raises an
      // argument-out-of-range error instead of reading a wrong terminal.
      Verifier.Verify(
        chunk,
        chunk >= 0 && chunk < VerticalChunkCount,
        ExceptionGenerator.ArgumentOutOfRange,
        nameof(chunk));

      // Skips the fixed output, so chunk 0 maps to terminal index 1.
      return this.NodeTerminals.ElementAt(FixedTerminalCount + chunk);
    }

    /// <inheritdoc />
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template hint means the view switched between icon and list, so width, output hotspot
      // and height are all rebuilt.
      if (hints.HasTemplateHint())
      {
        if (Template == ViewElementTemplate.IconView)
        {
          Width = 40.0f;

          // The output hotspot depends on Width, so it is recreated after Width changes.
          NodeTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
        }
        else
        {
          Width = 150.0f;

          NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(
            Width,
            ListViewHeaderHeight);
        }

        // ArrangeTerminals places the output left and inputs right; BottomMargin is added on top
        // of its result, which is zero in icon view.
        Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.OutputLeftInputRight) + BottomMargin;
      }
      else if (hints.HasBoundsHint())
      {
        // A bounds-only change keeps the template and only re-lays the list view outputs.
        ArrangeListViewOutputs();
      }
    }

    /// <inheritdoc />
    public override void AcceptVisitor([NotNull] IElementVisitor visitor)
    {
      if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
      {
        virtualInstrumentVisitor.VisitBuildCluster(this);
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }

    /// <inheritdoc />
    public override float TopMargin
    {
      get
      {
        return Template == ViewElementTemplate.ListView ? ListViewHeaderHeight : 0.0f;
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

    /// <inheritdoc />
    public override float OffsetForVerticalChunk(int chunkIndex)
    {
      // Chunks are stacked evenly below the top margin, so chunk 2 starts at TopMargin plus two
      // chunk heights.
      return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
    }

    /// <inheritdoc />
    public override float NodeHeightForVerticalChunkCount(int chunkCount)
    {
      // Sums the same pieces as OffsetForVerticalChunk: in list view three chunks give
      // ListViewHeaderHeight + 45 + ListViewFooterHeight.
      float height = TopMargin;

      for (int i = 0; i < chunkCount; i++)
      {
        height += GetVerticalChunkHeight(i);
      }

      return height + BottomMargin;
    }

    /// <inheritdoc/>
    public override int FixedTerminalCount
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
      // Each new chunk gets exactly one input, matching GetNumberOfTerminalsInVerticalChunk.
      return new List<WireableTerminal>
      {
        new NodeTerminal(Direction.Input, SolvaNia.Void, ElementTerminalDescription, TerminalHotspots.Input1)
      };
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
        return TerminalHotspots.SmallTerminalHotspotOffset;
      }
    }

    /// <inheritdoc/>
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
      // Compared by reference, so every terminal except the created-cluster output gets element
      // help.
      if (terminal != ClusterOutTerminal)
      {
        var baseName = ResourceBasedDocumentation.GetResourceBaseName(this) + "_Element";
        var doc = new Documentation(ResourceBasedDocumentation.RetrieveForTerminal(Host, this, baseName));
        // The element number is the terminal index minus the fixed output, so the first input, at
        // index 1, is named with 0.
        doc.Name = string.Format(CultureInfo.InvariantCulture, doc.Name, terminal.Index - FixedTerminalCount);
        return doc;
      }

      return base.CreateDocumentationForTerminal(terminal);
    }

    private string TerminalHelpIdentifier(Terminal terminal)
    {
      // Picks the suffix appended to SpecificKind by TerminalSpecificKind.
      return terminal == ClusterOutTerminal ? ".created cluster" : ".element";
    }

    /// <inheritdoc />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      return SpecificKind + TerminalHelpIdentifier(terminal);
    }

    /// <summary>
    /// <para>Defines a vertical chunk count property that can be set on the BuildCluster.</para>
    /// </summary>
    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP0012:PropertyShouldNotMatchFieldName", Justification = "Symbol is read-only field of string.")]
    public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<BuildCluster>(2);

    /// <summary>
    /// Exposes the node terminals as a read-only property, serialized with their connected variable references.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<BuildCluster>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
  }
}
