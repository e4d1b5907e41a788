/*
 * Defines a 40 by 40 diagram node with two inputs (a data-type cluster and error in), two outputs
 * (user event out and error out) and an editable event name. Create builds the node through the
 * private constructor and then Init. Init sizes the node, creates the four terminals with their
 * hotspots and registers each one as a component. EnsureView later restores that fixed layout for
 * the default template or hands layout to the list-view arrangers. AcceptVisitor routes visitors
 * to VisitCreateUserEvent.
 */
using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
   public sealed class CreateUserEventNode : NationalInstruments.SourceModel.Node
   {
      #region Constructor

      private CreateUserEventNode()
      {
         // The name starts as the same localized string that EventNamePropertySymbol is registered
         // with.
         _eventName = LocalizedStrings.CreateUserEventNode_UserEventDisplayName;
      }

      #endregion

      #region Node overrides

      public override System.Xml.Linq.XName XmlElementName
      {
         get
         {
            // Uses ElementName in the LabVIEW.VI namespace, the same pair named on the Create
            // factory attribute, so an element written under this name is read back through
            // Create.
            return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
         }
      }

      public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
      {
         get
         {  
            // Inputs come first and then outputs, and each side is in hotspot order 0 then 3.
            yield return _dataTypeTerminal;  
            yield return _errorInTerminal;
            yield return _eventTerminal;
            yield return _errorOutTerminal;

         }
      }

      [XmlParserFactoryMethod("CreateUserEvent", "http://www.ni.com/LabVIEW.VI")]
      public static CreateUserEventNode Create(IElementCreateInfo elementCreateInfo)
      {
         // The constructor is private, so code outside this class can only get a node through this
         // factory, which runs Init before returning it.
         CreateUserEventNode userEventNode = new CreateUserEventNode();
         userEventNode.Init(elementCreateInfo);
         return userEventNode;
      }

      protected override void Init(IElementCreateInfo info)
      {
         base.Init(info);

         // Width is set before the terminals because the output hotspots take Width as an
         // argument.
         base.Width = 40;
         base.Height = 40;

         // Inputs and outputs share the hotspot indices 0 and 3, so error in and error out use the
         // same index on opposite sides.
         _dataTypeTerminal = new NodeTerminal(Direction.Input, PFTypes.EmptyCluster, "user event data type", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
         _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "error in", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));
         _eventTerminal = new NodeTerminal(Direction.Output, PFTypes.Void, "user event out", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0));
         _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "error out", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3));

         // Each terminal is registered as a component; Components yields these same four fields.
         OnComponentInserted(_dataTypeTerminal);
         OnComponentInserted(_errorInTerminal);
         OnComponentInserted(_eventTerminal);
         OnComponentInserted(_errorOutTerminal);
      }

      public override void EnsureView(EnsureViewHints hints)
      {
         // Only a template hint changes the size. The default template gets back the fixed 40 by
         // 40 layout from Init, and any other template uses list-view arrangement. A bounds hint
         // alone only rearranges the outputs.
         if (hints.HasTemplateHint())
         {
            if (this.Template == ViewElementTemplate.Default)
            {
               Width = 40;
               Height = 40;

               // Guards against EnsureView running before Init has created the terminals. Only the
               // first terminal is tested because Init creates all four together.
               if (_dataTypeTerminal != null) 
               {
                  _dataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                  _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                  // Output hotspots are rebuilt after Width is reset because they are computed
                  // from it.
                  _eventTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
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

      #region Public Properties

      public string EventName
      {
         set
         {
            // Assigning the current value returns early, so no transaction item is recorded.
            if (value != _eventName)
            {
               var oldValue = _eventName;
               _eventName = value;

               // The callback writes the field directly rather than calling this setter, so undo
               // and redo restore a value without enlisting a new item.
               TransactionRecruiter.EnlistPropertyItem(this,
                  "EventName",
                  oldValue, value,
                  (string v, TransactionItemCallbackReason r) => { _eventName = v; },
                  TransactionHints.Semantic);
            }
         }
         get
         {
            return _eventName;
         }
      }

      #endregion

      #region Public Static Properties

      /// <summary>
      /// Registers EventName as a string-serialized dynamic property whose getter and setter use
      /// the field directly and bypass the transaction logic.
      /// </summary>
      public static readonly PropertySymbol EventNamePropertySymbol = ExposeStaticProperty<CreateUserEventNode>(
         "EventName",
         (element) => element._eventName,
         (element, value) => element._eventName = (string)value,
         PropertySerializers.StringSerializer, 
         LocalizedStrings.CreateUserEventNode_UserEventDisplayName);

      #endregion

      #region Public Methods

      public override void AcceptVisitor(IElementVisitor visitor)
      {
         IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
         if (virtualInstrumentVisitor != null)
         {
            // BaseCalling decides whether the base Node visit runs before or after
            // VisitCreateUserEvent; for any other value only the specific visit runs.
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeElementSpecific)
               base.AcceptVisitor(visitor);

            virtualInstrumentVisitor.VisitCreateUserEvent(this);

            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterElementSpecific)
               base.AcceptVisitor(visitor);
         }
         else
         {
            // Visitors that are not IVirtualInstrumentVisitor get only the base visit.
            base.AcceptVisitor(visitor);
         }
      }

      #endregion

      #region Private StateVariables

      private NationalInstruments.SourceModel.Terminal _dataTypeTerminal;
      private NationalInstruments.SourceModel.Terminal _errorInTerminal;
      private NationalInstruments.SourceModel.Terminal _errorOutTerminal;
      private NationalInstruments.SourceModel.Terminal _eventTerminal;
      private string _eventName;

      #endregion

      #region Constants

      /// <summary>
      /// Must equal the name in the Create factory attribute so that writing and reading use the
      /// same element name.
      /// </summary>
      public const string ElementName = "CreateUserEvent";

      #endregion
   }
}
