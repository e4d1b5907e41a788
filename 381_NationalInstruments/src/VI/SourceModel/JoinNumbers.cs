using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// A JoinNumbers, specific to Virtual Instrument models.
   /// </summary>
   public sealed class JoinNumbers : Node
   {
      /// <summary>The underlying element name within the VI XML namespace</summary>
      public const string ElementName = "JoinNumbers";
      /// <summary>
      /// All three terminals are read-only fields; they must be assigned before SetIconViewGeometry
      /// or Components run, or those members dereference null.
      /// </summary>
      private readonly NodeTerminal _highX;
      private readonly NodeTerminal _lowX;
      private readonly NodeTerminal _x;

      /// <summary>
      /// Get the full Xml element name.
      /// </summary>
      public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

      /// <summary>
      /// Create a new JoinNumbers given element create info.
      /// </summary>
      /// <param name="elementCreateInfo">Information for creation.</param>
      [XmlParserFactoryMethod("JoinNumbers", "http://www.ni.com/LabVIEW.VI")]
      public static JoinNumbers Create(IElementCreateInfo elementCreateInfo)
      {
         JoinNumbers ret = new JoinNumbers();
         ret.Init(elementCreateInfo);
         return ret;
      }
      private void SetIconViewGeometry()
      {
         // The icon view is always forced to 30 by 30 at the current position; the output hotspot
         // is then centred using that size.
         Bounds = new Core.SMRect(Left, Top, 30, 30);
         _x.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(Width, Height);
         // High goes to input slot 0 and low to slot 1, so the high terminal sits above the low
         // one on the input side.
         _lowX.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Placeholder, 1);
         _highX.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Placeholder, 0);
      }
      #region Overrides

      /// <inheritdoc/>
      public override IEnumerable<Element> Components
      {
         get
         {
            // Yield order is output, low, high, which differs from SplitNumber's output-side
            // order; anything relying on component order must account for that.
            yield return _x;
            yield return _lowX;
            yield return _highX;
         }
      }

      /// <inheritdoc />
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template change rebuilds the whole layout, while a plain bounds change only
         // rearranges the outputs of the list view.
         if (hints.HasTemplateHint())
         {
            // Only the Icon template gets fixed geometry; every other template falls through to
            // the list view arrangement.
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
      /// Gets the low bits terminal.
      /// </summary>
      /// <returns>NodeTerminal, the low bits terminal.</returns>
      public Terminal LowOfXTerminal
      {
         get { return _lowX; }
      }

      /// <summary>
      /// Gets the high bits terminal.
      /// </summary>
      /// <returns>NodeTerminal, the high bits terminal.</returns>
      public Terminal HighOfXTerminal
      {
         get { return _highX; }
      }

      /// <summary>
      /// Gets the output terminal.
      /// </summary>
      /// <returns>NodeTerminal, the output terminal.</returns>
      public Terminal XTerminal
      {
         get { return _x; }
      }

      /// <summary>
      /// Accept a visitor.
      /// </summary>
      /// <param name="visitor">The visitor.</param>
      public override void AcceptVisitor(IElementVisitor visitor)
      {
         var realVisitor = visitor as IVirtualInstrumentVisitor;
         if (null != realVisitor)
         {
            // BaseCalling picks whether the base visit runs before or after VisitJoinNumbers; any
            // other value skips the base visit entirely for this kind of visitor.
            if (ElementVisitorBaseCalling.Before == realVisitor.BaseCalling)
            {
               base.AcceptVisitor(visitor);
            }
            realVisitor.VisitJoinNumbers(this);
            if (ElementVisitorBaseCalling.After == realVisitor.BaseCalling)
            {
               base.AcceptVisitor(visitor);
            }
         }
         else
         {
            // Visitors that don't know VI nodes still traverse the base element.
            base.AcceptVisitor(visitor);
         }
      }

      /// <summary>
      /// The node terminals property
      /// </summary>
      public static readonly PropertySymbol NodeTerminalsPropertySymbol =
         ExposeFixedNodeTerminalsProperty<JoinNumbers>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
   }
}
