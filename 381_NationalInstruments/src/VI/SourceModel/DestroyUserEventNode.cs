/*
 * Defines a 40 by 40 diagram node that takes a user event and an error in and produces an error
 * out. Create builds the node through the private constructor and then Init. Init sizes the node,
 * creates the three terminals and registers each one as a component. EnsureView later restores the
 * default layout or hands layout to the list-view arrangers. AcceptVisitor routes visitors to
 * VisitDestroyUserEvent.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
   public sealed class DestroyUserEventNode : NationalInstruments.SourceModel.Node
   {
      #region Constructor

      private DestroyUserEventNode()
      {
      }

      #endregion

      #region Node overrides

      public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
      {
         get
         {
            // Yields the terminals in the same order Init inserts them, inputs first.
            yield return _eventTerminal;
            yield return _errorInTerminal;
            yield return _errorOutTerminal;
         }
      }

      public override System.Xml.Linq.XName XmlElementName
      {
         get
         {
            // Pairs ElementName with the LabVIEW.VI namespace, matching the Create factory
            // attribute.
            return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
         }
      }

      [XmlParserFactoryMethod("DestroyUserEvent", "http://www.ni.com/LabVIEW.VI")]
      public static DestroyUserEventNode Create(IElementCreateInfo elementCreateInfo)
      {
         // The constructor is private, so code outside this class can only get a node through this
         // factory, which always runs Init first.
         DestroyUserEventNode userEventNode = new DestroyUserEventNode();
         userEventNode.Init(elementCreateInfo);
         return userEventNode;
      }

      protected override void Init(IElementCreateInfo info)
      {
         base.Init(info);

         // Width must be set before the output hotspot is built, because that hotspot takes Width
         // as an argument.
         base.Width = 40;
         base.Height = 40;

         // The event input uses EventDataTypes.DefaultEvent. Error in and error out share hotspot
         // index 3 on opposite sides, and no terminal uses output index 0.
         _eventTerminal = new NodeTerminal(Direction.Input, EventDataTypes.DefaultEvent, "user event", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
         _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "error in", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));
         _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "error out", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3));

         OnComponentInserted(_eventTerminal);
         OnComponentInserted(_errorInTerminal);
         OnComponentInserted(_errorOutTerminal);
      }

      public override void EnsureView(EnsureViewHints hints)
      {
         // Only a template hint changes the size: the default template restores 40 by 40 and the
         // Init hotspots, and other templates use list-view arrangement. A bounds hint only
         // rearranges the outputs.
         if (hints.HasTemplateHint())
         {
            if (this.Template == ViewElementTemplate.Default)
            {
               Width = 40;
               Height = 40;

               // Skips the hotspot reset if Init has not yet created the terminals; testing one
               // field is enough because Init sets all three together.
               if (_eventTerminal != null) 
               {
                  _eventTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                  _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                  _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3);
               }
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

      #endregion

      #region Public Methods

      public override void AcceptVisitor(IElementVisitor visitor)
      {
         IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
         if (virtualInstrumentVisitor != null)
         {
            // BaseCalling decides whether the base visit runs before or after
            // VisitDestroyUserEvent. A visitor that is not IVirtualInstrumentVisitor gets only the
            // base visit.
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeElementSpecific)
               base.AcceptVisitor(visitor);

            virtualInstrumentVisitor.VisitDestroyUserEvent(this);

            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterElementSpecific)
               base.AcceptVisitor(visitor);
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      #endregion

      #region Private StateVariables

      private NationalInstruments.SourceModel.Terminal _errorInTerminal;
      private NationalInstruments.SourceModel.Terminal _errorOutTerminal;
      private NationalInstruments.SourceModel.Terminal _eventTerminal;

      #endregion

      #region Constants

      /// <summary>
      /// Must equal the name in the Create factory attribute so that saved elements parse back
      /// through Create.
      /// </summary>
      public const string ElementName = "DestroyUserEvent";

      #endregion
   }
}
