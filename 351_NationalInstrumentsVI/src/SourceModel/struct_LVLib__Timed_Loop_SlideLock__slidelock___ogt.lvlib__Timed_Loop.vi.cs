/*
 * Models a timed loop: a while loop with built-in border nodes for timing source, timing
 * statistics, execution system and timing error, plus the sizes and placement guides that border
 * nodes get on its frame. A new loop is sized 90 by 260, and unless it is being parsed, Initialize
 * creates and adds its built-in nodes. During parsing, AddParsedComponent instead routes each
 * parsed built-in node into its field. GetDesiredBorderNodeSize and GetGuide answer layout queries
 * per border node, and SetTimedLoopTimingSource edits the left timing source inside one
 * transaction.
 */
namespace NationalInstruments.VI.SourceModel
{
   public class TimedLoop : NationalInstruments.VI.SourceModel.WhileLoop
   {
      private const string ElementName = "TimedLoop";
      /// <summary>
      /// Each field is set either by Initialize for a new loop or by AddParsedComponent when
      /// loading, and is also added as a component. The properties below return null when no node
      /// of that type was created or parsed.
      /// </summary>
      private NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode _leftTimingSourceBorderNode;
      private NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode _timingStatisticsBorderNode;
      private NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode _rightTimingSourceBorderNode;
      private NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode _leftExecutionSystemBorderNode;
      private NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode _rightExecutionSystemBorderNode;
      private NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode _leftTimingErrorBorderNode;
      private NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode _rightTimingErrorBorderNode;
      /// <summary>
      /// These values match literals used below: 18 in OuterBorderThickness, 22 as the border node
      /// width and 2 as the guide EdgeOverflow. Changing a constant does not change those literals,
      /// so keep them in step.
      /// </summary>
      private const int VerticalBorderThickness = 18;
      private const int VerticalBorderCustomEdgeOverflow = 2;
      private const int VerticalBorderNodeCustomWidth = 22;
      /// <summary>
      /// Returned by MinimumSize; Initialize writes the same values as literals.
      /// </summary>
      private const float TimedLoopMinWidth = 90f;
      private const float TimedLoopMinHeight = 260f;
      public NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode LeftTimingSourceBorderNode
      {
         get { return this._leftTimingSourceBorderNode; }
      }
      public NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode RightTimingSourceBorderNode
      {
         get { return this._rightTimingSourceBorderNode; }
      }
      public NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode TimingStatisticsBorderNode
      {
         get { return this._timingStatisticsBorderNode; }
      }
      public NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode LeftExecutionSystemBorderNode
      {
         get { return this._leftExecutionSystemBorderNode; }
      }
      public NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode RightExecutionSystemBorderNode
      {
         get { return this._rightExecutionSystemBorderNode; }
      }
      public NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode LeftTimingErrorBorderNode
      {
         get { return this._leftTimingErrorBorderNode; }
      }
      public NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode RightTimingErrorBorderNode
      {
         get { return this._rightTimingErrorBorderNode; }
      }
      [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("TimedLoop", "http://www.ni.com/LabVIEW.VI")]
      public static NationalInstruments.VI.SourceModel.TimedLoop Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
      {
         NationalInstruments.VI.SourceModel.TimedLoop timedLoop = new NationalInstruments.VI.SourceModel.TimedLoop();
         // Initialize here is the override below, so a loop made through Create gets its starting
         // size and, outside parsing, its built-in nodes.
         timedLoop.Initialize(elementCreateInfo);
         return timedLoop;
      }
      public override System.Xml.Linq.XName XmlElementName
      {
         get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }
      public override NationalInstruments.Core.SMSize MinimumSize
      {
         get { return new NationalInstruments.Core.SMSize(TimedLoopMinWidth, TimedLoopMinHeight); }
      }
      public override NationalInstruments.Core.SMThickness OuterBorderThickness
      {
         // The two 18 values equal VerticalBorderThickness, and the other two sides are 5.
         get { return new NationalInstruments.Core.SMThickness(18f, 5f, 18f, 5f); }
      }
      public override NationalInstruments.Core.SMSize GetDesiredBorderNodeSize(
        NationalInstruments.SourceModel.BorderNode borderNode)
      {
         // Built-in nodes grow with their terminal count and keep width 22. Height is 25 while
         // MaxTerminalIndex is below 3, and 10 per index from 3 up: an index of 2 gives 25, 3
         // gives 30 and 5 gives 50.
         var builtIn = borderNode as NationalInstruments.VI.SourceModel.TimedLoopBuiltIn;
         if ( builtIn != null )
         {
            uint num = builtIn.MaxTerminalIndex();
            NationalInstruments.Core.SMSize           smSize = num >= 3U
                ? new NationalInstruments.Core.SMSize(22f, 10U * num)
                : new NationalInstruments.Core.SMSize(22f, 25f);
            return smSize;
         }
         // Other nodes docked top or bottom keep the base size; those on the left or right are
         // forced to width 22 at their default height.
         return this.IsTopOrBottomBorderNode(borderNode)
             ? base.GetDesiredBorderNodeSize(borderNode)
             : new NationalInstruments.Core.SMSize(22f, borderNode.DefaultSize.Height);
      }
      private bool IsTopOrBottomBorderNode(NationalInstruments.SourceModel.BorderNode borderNode)
      {
         return borderNode.Docking == NationalInstruments.SourceModel.BorderNodeDocking.Top ||
                borderNode.Docking == NationalInstruments.SourceModel.BorderNodeDocking.Bottom;
      }
      public override NationalInstruments.SourceModel.IBorderNodeGuide GetGuide(
        NationalInstruments.SourceModel.BorderNode borderNode)
      {
         NationalInstruments.Core.SMThickness desiredMargin = new NationalInstruments.Core.SMThickness(0.0f, 0.0f, 0.0f, 0.0f);
         // Bounds of every other border node go to the guide; the node being placed is left out of
         // its own list.
         NationalInstruments.Core.SMRect[]    array = System.Linq.Enumerable.ToArray<NationalInstruments.Core.SMRect>(System.Linq.Enumerable.Select<NationalInstruments.SourceModel.BorderNode, NationalInstruments.Core.SMRect>(System.Linq.Enumerable.Where<NationalInstruments.SourceModel.BorderNode>(this.BorderNodes, node => node != borderNode), node => node.Bounds));
         NationalInstruments.SourceModel.RectangleSides     sides1;
         NationalInstruments.SourceModel.BorderNodeDocking  borderNodeDocking;
         switch ( borderNode )
         {
            case NationalInstruments.VI.SourceModel.TimedLoopBuiltIn _:
               // A built-in node stays on its side: docked right, it is guided along the right
               // side, and with any other docking along the left.
               bool flag = borderNode.Docking == NationalInstruments.SourceModel.BorderNodeDocking.Right;
               sides1 = flag ? NationalInstruments.SourceModel.RectangleSides.Right : NationalInstruments.SourceModel.RectangleSides.Left;
               borderNodeDocking = flag ? NationalInstruments.SourceModel.BorderNodeDocking.Right : NationalInstruments.SourceModel.BorderNodeDocking.Left;
               // The guide rectangle is the loop's own area in local coordinates, starting at 0,0.
               NationalInstruments.SourceModel.RectangleBorderNodeGuide nodeGuide1 = new NationalInstruments.SourceModel.RectangleBorderNodeGuide(new NationalInstruments.Core.SMRect(0.0f, 0.0f, this.Width, this.Height), sides1, borderNodeDocking, desiredMargin, array);
               nodeGuide1.EdgeOverflow = 2f;
               return nodeGuide1;
            default:
               // Ordinary nodes may use all four sides, except shift registers, which are held to
               // the left or right side according to their type.
               NationalInstruments.SourceModel.RectangleSides sides2 = NationalInstruments.SourceModel.RectangleSides.Left | NationalInstruments.SourceModel.RectangleSides.Top | NationalInstruments.SourceModel.RectangleSides.Right | NationalInstruments.SourceModel.RectangleSides.Bottom;
               if ( borderNode is NationalInstruments.VI.SourceModel.LeftShiftRegister )
                  sides2 = NationalInstruments.SourceModel.RectangleSides.Left;
               else if ( borderNode is NationalInstruments.VI.SourceModel.RightShiftRegister )
                  sides2 = NationalInstruments.SourceModel.RectangleSides.Right;
               // The rectangle is widened by 2 above and below. With Height 260 it starts at y -2
               // and is 264 high; docking is None.
               int num = 2;
               NationalInstruments.SourceModel.RectangleBorderNodeGuide nodeGuide2 =
                    new NationalInstruments.SourceModel.RectangleBorderNodeGuide(new NationalInstruments.Core.SMRect(0.0f, -num, this.Width, this.Height + num * 2f)
                                          , sides2, NationalInstruments.SourceModel.BorderNodeDocking.None, desiredMargin, array);
               nodeGuide2.EdgeOverflow = 2f;
               return nodeGuide2;
         }
      }
      protected override void Initialize(NationalInstruments.SourceModel.IElementCreateInfo info)
      {
         // Set before base.Initialize to the same values as MinimumSize.
         this.Width = 90f;
         this.Height = 260f;
         // Built-in nodes are made only for a fresh loop. When parsing, they arrive through
         // AddParsedComponent instead, so they are not created twice.
         if ( !info.ForParse )
         {
            // Each Create may return null; the field then stays null and nothing is added. A
            // created node is added and then given a full EnsureView. No right timing source or
            // right execution system node is created on this path.
            this._leftTimingSourceBorderNode = NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode.Create(info);
            if ( this._leftTimingSourceBorderNode != null )
            {
               this.AddComponent(this._leftTimingSourceBorderNode);
               this._leftTimingSourceBorderNode.EnsureView(NationalInstruments.SourceModel.EnsureViewHints.All);
            }
            this._timingStatisticsBorderNode = NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode.Create(info);
            if ( this._timingStatisticsBorderNode != null )
            {
               this.AddComponent(this._timingStatisticsBorderNode);
               this._timingStatisticsBorderNode.EnsureView(NationalInstruments.SourceModel.EnsureViewHints.All);
            }
            this._leftExecutionSystemBorderNode = NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode.Create(info);
            if ( this._leftExecutionSystemBorderNode != null )
            {
               this.AddComponent(this._leftExecutionSystemBorderNode);
               this._leftExecutionSystemBorderNode.EnsureView(NationalInstruments.SourceModel.EnsureViewHints.All);
            }
            this._leftTimingErrorBorderNode = NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode.Create(info);
            if ( this._leftTimingErrorBorderNode != null )
            {
               this.AddComponent(this._leftTimingErrorBorderNode);
               this._leftTimingErrorBorderNode.EnsureView(NationalInstruments.SourceModel.EnsureViewHints.All);
            }
            this._rightTimingErrorBorderNode = NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode.Create(info);
            if ( this._rightTimingErrorBorderNode != null )
            {
               this.AddComponent(this._rightTimingErrorBorderNode);
               this._rightTimingErrorBorderNode.EnsureView(NationalInstruments.SourceModel.EnsureViewHints.All);
            }
         }
         // The base runs after the built-in nodes are in place.
         base.Initialize(info);
      }
      protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
      {
         // Each known built-in type is stored in its field and added, and anything else goes to
         // the base. A second parsed node of the same type replaces the field but is still added
         // as a component.
         if ( component is NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode )
         {
            this._leftTimingSourceBorderNode = component as NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode;
            this.AddComponent(this._leftTimingSourceBorderNode);
         }
         else if ( component is NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode )
         {
            this._rightTimingSourceBorderNode = component as NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode;
            this.AddComponent(this._rightTimingSourceBorderNode);
         }
         else if ( component is NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode )
         {
            this._timingStatisticsBorderNode = component as NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode;
            this.AddComponent(this._timingStatisticsBorderNode);
         }
         else if ( component is NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode )
         {
            this._leftExecutionSystemBorderNode = component as NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode;
            this.AddComponent(this._leftExecutionSystemBorderNode);
         }
         else if ( component is NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode )
         {
            this._rightExecutionSystemBorderNode = component as NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode;
            this.AddComponent(this._rightExecutionSystemBorderNode);
         }
         else if ( component is NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode )
         {
            this._leftTimingErrorBorderNode = component as NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode;
            this.AddComponent(this._leftTimingErrorBorderNode);
         }
         else if ( component is NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode )
         {
            this._rightTimingErrorBorderNode = component as NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode;
            this.AddComponent(this._rightTimingErrorBorderNode);
         }
         else
            base.AddParsedComponent(component);
      }
      public void SetTimedLoopTimingSource(NationalInstruments.Dfir.TimingSourceChoice timingSource)
      {
         // Both timing source values change inside one user transaction, and Commit is reached
         // only if neither assignment throws. LeftTimingSourceBorderNode must be non-null here or
         // the first assignment fails.
         using (NationalInstruments.SourceModel.IActiveTransaction activeTransaction = this.TransactionManager.BeginTransaction("set timing source", NationalInstruments.SourceModel.TransactionPurpose.User))
         {
            this.LeftTimingSourceBorderNode.DefaultTimingSourceName = timingSource.TimingSourceName;
            this.LeftTimingSourceBorderNode.DefaultTimingSourceType = timingSource.TimingSourceType;
            activeTransaction.Commit();
         }
      }
      public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
      {
         IVirtualInstrumentVisitor instrumentVisitor = visitor as IVirtualInstrumentVisitor;
         if ( instrumentVisitor != null )
            instrumentVisitor.VisitTimedLoop(this);
         else
            base.AcceptVisitor(visitor);
      }
      public override NationalInstruments.VI.SourceModel.LoopConditionMode DefaultMode
      {
         // Infinite is the default mode and one of the three modes that AllowedLoopConditionModes
         // lists.
         get { return NationalInstruments.VI.SourceModel.LoopConditionMode.Infinite; }
      }
      public override System.Collections.Generic.IEnumerable<NationalInstruments.VI.SourceModel.LoopConditionMode> AllowedLoopConditionModes
      {
         get
         {
            // A new list is built on each read, so a caller changing it does not affect later
            // reads.
            return new System.Collections.Generic.List<NationalInstruments.VI.SourceModel.LoopConditionMode>
            {
               NationalInstruments.VI.SourceModel.LoopConditionMode.StopIfTrue,
               NationalInstruments.VI.SourceModel.LoopConditionMode.ContinueIfTrue,
               NationalInstruments.VI.SourceModel.LoopConditionMode.Infinite
            };
         }
      }
      public override NationalInstruments.SourceModel.NestedDiagram CreateNestedDiagram()
      {
         // Each call returns a new TimedLoopDiagram as the loop's nested diagram.
         return new NationalInstruments.VI.SourceModel.TimedLoopDiagram();
      }
      /// <summary>
      /// The constructor does not call Initialize, so the starting size and built-in nodes come
      /// only once Initialize runs, as Create does.
      /// </summary>
      public TimedLoop()
      {
      }
   }
}
