using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// A SplitNumber, specific to Virtual Instrument models.
   /// </summary>
   public sealed class SplitNumber : Node
   {
      /// <summary>The underlying element name within the VI XML namespace</summary>
      public const string ElementName = "SplitNumber";
      /// <summary>
      /// These terminals are never reassigned after construction, so the public terminal properties
      /// always return the same instances.
      /// </summary>
      private readonly NodeTerminal _highX;
      private readonly NodeTerminal _lowX;
      private readonly NodeTerminal _x;

      /// <summary>
      /// Get the full Xml element name.
      /// </summary>
      public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

      /// <summary>
      /// Create a new SplitNumber given element create info.
      /// </summary>
      /// <param name="elementCreateInfo">Information for creation.</param>
      [XmlParserFactoryMethod("SplitNumber", "http://www.ni.com/LabVIEW.VI")]
      public static SplitNumber Create(IElementCreateInfo elementCreateInfo)
      {
         SplitNumber ret = new SplitNumber();
         ret.Init(elementCreateInfo);
         return ret;
      }
      private void SetIconViewGeometry()
      {
         // Forced to 30 by 30 first, because the output hotspots below are placed using Width and
         // the input is centred using Height.
         Bounds = new Core.SMRect(Left, Top, 30, 30);
         _x.Hotspot = TerminalHotspots.CreateSingleCenteredInputTerminalHotspot(Height);
         // Low uses output slot 1 and high uses slot 0, so high is drawn above low on the right
         // edge, mirroring JoinNumbers' inputs.
         _lowX.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Placeholder, Width, 1);
         _highX.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Placeholder, Width, 0);
      }
      #region Overrides

      /// <inheritdoc/>
      public override IEnumerable<Element> Components
      {
         get
         {
            // Order here is input, high, low, the reverse of JoinNumbers' low/high order for the
            // split halves.
            yield return _x;
            yield return _highX;
            yield return _lowX;
         }
      }

      /// <summary>
      /// Gets the input terminal of the SplitNumber.
      /// </summary>
      /// <returns>NodeTerminal, the input terminal.</returns>
      public Terminal XTerminal
      {
         get { return _x; }
      }

      /// <summary>
      /// Gets the high bits terminal of the SplitNumber.
      /// </summary>
      /// <returns>NodeTerminal, the high bits terminal.</returns>
      public Terminal HighOfXTerminal
      {
         get { return _highX; }
      }

      /// <summary>
      /// Gets the low bits terminal of the SplitNumber.
      /// </summary>
      /// <returns>NodeTerminal, the low bits terminal.</returns>
      public Terminal LowOfXTerminal
      {
         get { return _lowX; }
      }

      /// <inheritdoc />
      public override void EnsureView(EnsureViewHints hints)
      {
         // Template changes do a full rearrangement; a bounds change without a template hint only
         // repositions outputs.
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

      #endregion Overrides

      /// <summary>
      /// Accept a visitor.
      /// </summary>
      /// <param name="visitor">The visitor.</param>
      public override void AcceptVisitor(IElementVisitor visitor)
      {
         var realVisitor = visitor as IVirtualInstrumentVisitor;
         if (null != realVisitor)
         {
            // Visitors other than Before or After get only VisitSplitNumber, with no base
            // traversal.
            if (ElementVisitorBaseCalling.Before == realVisitor.BaseCalling)
            {
               base.AcceptVisitor(visitor);
            }
            realVisitor.VisitSplitNumber(this);
            if (ElementVisitorBaseCalling.After == realVisitor.BaseCalling)
            {
               base.AcceptVisitor(visitor);
            }
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      /// <summary>
      /// The node terminals property
      /// </summary>
      public static readonly PropertySymbol NodeTerminalsPropertySymbol =
         ExposeFixedNodeTerminalsProperty<SplitNumber>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
   }
}
