using System;
using System.ComponentModel;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Designer
{
  /// <summary>
  /// Helper class used to perform element movement operations.
  /// </summary>
  /// <remarks>
  /// <para>
  /// <see cref="MovementHelper"/>, is a cross-platform designer
  /// helper that works with an interface hierarchy to move, re-parent
  /// and contempate the movement or re-parenting of elements.  This class
  /// was designed for use in our legacy designer and was then modified. This class manages
  /// reparenting of elements.
  /// </para>
  /// </remarks>
  public class MovementHelper
  {
    public static readonly Color HighlightParentColor = Color.FromArgb(255, 86, 176, 196);
    public static readonly string MakeSpaceStartElement = "MakeSpaceStartElement";

    /// <summary>
    /// Initializes a new instance of the <see cref="MovementHelper"/> class.
    /// </summary>
    /// <param name="editControl">
    /// The edit control, normally in <see cref="Edits.DesignerEditor"/>.
    /// </param>
    [SuppressMessage( "Microsoft.Naming", 
                      "CA2204:Literalsshouldbespelledcorrectly",
                      MessageId="MovementHelper",
                      Justification="TODO")]
    public MovementHelper( DesignerEditControl editControl )
    {
      if (editControl == null)
      {
        throw new InvalidOperationException("Cannot use MovementHelper without a valid edit Control.");
      }

      EditControl = editControl;
      Options = new MovementOptions();
      SnapHelper = new SnapMoveSizeHelper();
    }

    /// <summary>
    /// Gets the edit control being used by the edit class.
    /// </summary>
    public DesignerEditControl EditControl { get; private set; }

    /// <summary>
    /// Gets the movement options used by this
    /// movement helper.
    /// </summary>
    public MovementOptions Options { get; private set; }

    /// <summary>
    /// Gets the <see cref="SnapMoveSizeHelper"/> used by this helper.
    /// </summary>
    public SnapMoveSizeHelper SnapHelper { get; private set; }

    /// <summary>
    /// Gets the <see cref="ResizeOffset"/> used here.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="ResizeOffset"/> determines where the element
    /// should be resized from.
    /// </para>
    /// </remarks>
    internal Point ResizeOffset { get; private set; }

    private Point _reparentOffset;

    /// <summary>
    /// Gets or sets the new position where we moved to.
    /// </summary>
    /// <remarks>
    /// Use this property to determine the new designer parent we are moving to, if any, and to update all
    /// adorners.
    /// </remarks>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
    public UIPosition NewPosition
    {
      get
      {
        return _newPosition;
      }
      private set
      {
        _newPosition = value;

        // Both targets are cleared before every hit test. A parent found at an earlier position
        // must never survive into the new one.
        InteractiveDesignerParentInfo = null;
        DropDesignerParentInfo = null;
        // The hit test is offset by _reparentOffset. For bottom-right placement, the parent is
        // then chosen under the element's corner rather than under the pointer.
        DependencyObject obj = EditControl.EditPanel
                                          .GetFrameworkElementAtPosition(_newPosition.AddOffset(EditControl.EditPanel, _reparentOffset),
                                                                         (HitTestFilterCallback)null);

        // When nothing is hit, the edit panel itself is used. This way the walk still reaches the
        // surface's own designer parent.
        if (obj == null)
        {
          obj = EditControl.EditPanel;
        }

        IDesignerParent designerParent = null;

        // Walks from the hit element up the visual tree toward the root. The first interactive
        // parent that accepts the moving items ends the walk. The outermost-first rule does not
        // apply here; the nearest qualifying ancestor wins. OnDrop parents seen on the way are
        // only recorded.
        for (; obj != null; obj = VisualTreeWalker.GetParent(obj))
        {
          // if this is a designer parent
          designerParent = (obj as FrameworkElement).GetNonInheritedDesignerParent();
          if (UpdateTargets(designerParent, obj as FrameworkElement))
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns true only when an interactive parent accepts the children, which stops the tree
    /// walk. OnDrop parents never stop the walk, and only the first accepting one is kept. Because
    /// the walk goes from the inside out, that is the innermost OnDrop parent.
    /// </summary>
    private bool UpdateTargets(IDesignerParent target, FrameworkElement child)
    {
      // if we are in the view and this is a designer parent
      if (target != null)
      {
        var reparentingStyle = target.ReparentingStyle;

        if (reparentingStyle == ReparentingStyle.Interactive)
        {
          if (target.CanAddChildren(ReparentingInformation))
          {
            InteractiveDesignerParentInfo = new DesignerParentInfo(child);
            return true;
          }
        }

        // if we are in the view and this is a designer parent and we are allowed to select more than one designer
        // parent, then set this as the current designer parent if it's not already set
        if (reparentingStyle == ReparentingStyle.OnDrop)
        {
          // Keeps the first (innermost) accepting OnDrop parent found during this walk. Outer
          // OnDrop parents that would also accept the items are ignored.
          if (DropDesignerParentInfo == null)
          {
            if (target.CanAddChildren(ReparentingInformation))
            {
              DropDesignerParentInfo = new DesignerParentInfo(child);
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the top-most interactive <see cref="IDesignerParent"/> information.
    /// </summary>
    public DesignerParentInfo InteractiveDesignerParentInfo 
    { 
      get 
      { 
        return _interactiveDesignerParentInfo;
      }
      private set 
      {
        _interactiveDesignerParentInfo = value;
      } 
    }
    private DesignerParentInfo _interactiveDesignerParentInfo;

    /// <summary>
    /// Gets the top-most drop <see cref="IDesignerParent"/> information.
    /// </summary>
    public DesignerParentInfo DropDesignerParentInfo 
    { 
      get 
      { 
        return _dropDesignerParentInfo;
      }
      private set 
      {
        _dropDesignerParentInfo = value;
      } 
    }
    private DesignerParentInfo _dropDesignerParentInfo;

    /// <summary>
    /// Gets the current <see cref="IDesignerParent"/> information.
    /// </summary>
    public DesignerParentInfo CurrentDesignerParentInfo
    {
      get
      {
        return _currentParentInfo;
      }
      private set
      {
        _currentParentInfo = value;
      }
    }
    private DesignerParentInfo _currentParentInfo;

    /// <summary>
    /// Gets the new <see cref="IDesignerParent"/> information.
    /// </summary>
    public DesignerParentInfo NewDesignerParentInfo
    {
      get
      {
        return _newDesignerParentInfo;
      }
      private set
      {
        _newDesignerParentInfo = value;
      }
    }
    private DesignerParentInfo _newDesignerParentInfo;

    /// <summary>
    /// Gets the first <see cref="IDesignerParent"/> information.
    /// </summary>
    public DesignerParentInfo FirstDesignerParentInfo
    {
      get
      {
        // An OnDrop target takes priority over an interactive target when both were found for the
        // current position.
        if (DropDesignerParentInfo == null)
        {
          return InteractiveDesignerParentInfo;
        }
        return DropDesignerParentInfo;
      }
    }

    /// <summary>
    /// Gets whether the items being moved should be placed in a transaction.
    /// </summary>
    public bool ShouldBeginTransaction
    {
      get
      {
        // Transactions are skipped while _useTransactions is false. MakeSpace sets it false so
        // that its nested MoveElements calls join the outer "Make Space" transaction instead of
        // opening their own.
        return _useTransactions && EditControl.SourceFile.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction;
      }
    }

    /// <summary>
    /// Initializes the move to the given point.
    /// </summary>
    /// <param name="position">
    /// The initial <see cref="Point"/>.
    /// </param>
    /// <param name="elements">
    /// The elements being moved.
    /// </param>
    public void InitializeMovement(UIPosition position, IEnumerable<FrameworkElement> elements)
    {
      // CommonInit empties the reparenting list before the new elements are added. Calling this
      // again therefore replaces the previous set rather than adding to it.
      CommonInit(position);
      
      // Retrieve reparenting information
      ReparentingInformation reparentingInfo;
      foreach (var element in elements)
      {
        reparentingInfo = new ReparentingInformation(element, this);        
        _reparentingInformation.Add(reparentingInfo);
      }

      // A null offset is passed here, unlike the resize overload, which passes the offset it
      // computed for the grab point.
      SnapHelper.BeginSnapMoveElements(position,
        ReparentingInformation.Select(info => info.VisualObject), null);
      
      FinishInitialization(position);
    }

    /// <summary>
    /// Initializes the move to the given point.
    /// </summary>
    /// <param name="position">
    /// The initial <see cref="Point"/>.
    /// </param>
    /// <param name="reparentingInformation">
    /// The elements being moved.
    /// </param>
    /// <param name="offsetForResize">
    /// Whether or not we should change the movement offset to
    /// the bottom-right corner of a resizable item.
    /// </param>
    [SuppressMessage("Microsoft.Naming", 
                     "CA1704:IdentifiersShouldBeSpelledCorrectly",
                     MessageId="reparenting",
                     Justification="TODO")]
    public void InitializeMovement(UIPosition position, 
                                   IEnumerable<ReparentingInformation> reparentingInformation,
                                   bool offsetForResize)
    {
      // Set true only for placement from the bottom-right corner. In that case the hit test for
      // the new parent is shifted by the same offset as the element.
      var reparentToBottomRight = false;
      CommonInit(position);
      ReparentingInformation = reparentingInformation;

      // First() throws on an empty sequence. At least one item must be passed, and only that first
      // item decides the grab offset.
      FrameworkElement visualObject = reparentingInformation.First().VisualObject;
      IViewElement viewElement = visualObject.GetViewElement();

      Point oldResizeOffset = new Point(0.0d, 0.0d);
      if (offsetForResize)
      {
        if (viewElement != null)
        {
          if (viewElement.Resizable)
          {
            IResizableItem resizableItem = visualObject.GetNonInheritedInterface<IResizableItem>();

            // if the viewElement can only resize horizontally (or only vertically), adjust
            // the placement to make the mouse in the middle of the element.
            if (resizableItem != null && resizableItem.ResizeDirections != ResizeDirection.All)
            {
              oldResizeOffset = new Point(viewElement.Width / 2, viewElement.Height);
              reparentToBottomRight = false;
            }
            else if (resizableItem != null)
            {
              switch (resizableItem.PlacementPosition)
              {
                case PlacementPosition.Center:
                  // Center placement puts the pointer in the middle. For example, a 100x40 element
                  // gives (50, 20).
                  oldResizeOffset = new Point(viewElement.Width / 2, viewElement.Height / 2);
                  reparentToBottomRight = false;
                  break;
                case PlacementPosition.TopLeft:
                  // TopLeft keeps the offset at (0, 0), so the pointer stays at the element's
                  // origin.
                  reparentToBottomRight = false;
                  break;
                case PlacementPosition.BottomRight:
                  oldResizeOffset = new Point(viewElement.Width, viewElement.Height);
                  reparentToBottomRight = true;
                  break;
              }
            }
            else
            {
              // A resizable element with no IResizableItem falls back to bottom-right reparenting.
              // Its offset stays (0, 0), so the resulting _reparentOffset is also zero.
              reparentToBottomRight = true;
            }
          }
          else
          {
            // A non-resizable element is held at its center, but its parent hit test stays at the
            // pointer.
            oldResizeOffset = new Point(viewElement.Width / 2, viewElement.Height / 2);
          }
        }
        else
        {
          oldResizeOffset = new Point(0.0d, 0.0d);
        }
      }
      
      SnapHelper.BeginSnapMoveElements(position, 
        ReparentingInformation.Select(info => info.VisualObject), oldResizeOffset);
      
      FinishInitialization(position);

      // _reparentOffset is reset by CommonInit. Only a bottom-right move sets it to a non-zero
      // value here.
      if (reparentToBottomRight)
      {
        _reparentOffset = new Point(-oldResizeOffset.X, -oldResizeOffset.Y);
      }

      // ResizeOffset is stored negated. For example, an offset of (50, 20) is stored as (-50,
      // -20).
      ResizeOffset = new Point(-oldResizeOffset.X, -oldResizeOffset.Y);
    }

    /// <summary>
    /// Initializes the sizing process.
    /// </summary>
    /// <param name="position">The initial <see cref="Point"/>.</param>
    /// <param name="elements">The elements to size.</param>
    public void InitializeSizing(UIPosition position, IEnumerable<FrameworkElement> elements)
    {
      // Sizing state is rebuilt on every call. A null sequence leaves an empty list, so
      // HasElementsToMoveOrSize then depends only on the moving items.
      _sizingElements = new Collection<FrameworkElement>();
      _initialSizePoint = position;
      if (elements != null)
      {
        _sizingElements.AddRange(elements);
      }

      SnapHelper.BeginSnapSizeElements(position, elements);
    }

    /// <summary>
    /// Determines the given make space elements, based on the element being resized.
    /// </summary>
    /// <param name="startPanel">The panel to make space.</param>
    /// <param name="pos">Initial point.</param>
    /// <param name="outerAsyncTransaction">The async transaction.</param>
    public void InitializeMakeSpace( Panel startPanel, UIPosition pos, ITransactionInfo outerAsyncTransaction )
    {
      Element model = startPanel.GetModelForVisual();
      if (model != null)
      {
        // Tags the outer transaction with the model of the panel where make-space started. Later
        // steps can then look that model up by the MakeSpaceStartElement key.
        outerAsyncTransaction.AddTag(new ObjectTag(MakeSpaceStartElement, model));
      }
      
      // add all the items below/right of the initial movement point that should be moved, as well as the elements to size.
      AddChildrenToMakeSpace(startPanel, null, pos);

      // The union removes elements that appear in both the right and down lists, so each one is
      // moved only once.
      InitializeMovement(pos, _makeSpaceDownElements.Union(_makeSpaceRightElements));
      // _sizingElements is passed to InitializeSizing, which builds a new collection from it
      // before reading it. The list gathered by AddChildrenToMakeSpace is therefore copied rather
      // than lost.
      InitializeSizing(pos, _sizingElements);
    }

    /// <summary>
    /// Show the necessary Move Adorners.
    /// </summary>
    /// <param name="position">
    /// The <see cref="Point"/> to offet from. 
    /// </param>
    public void ShowMovementAdorners(UIPosition position)
    {
      ReparentingInformation info = ReparentingInformation.FirstOrDefault();
      if (info == null)
      {
        return;
      }

      // need to update these, since we don't have perfect resolution after an undo/redo
      CurrentDesignerParentInfo = new DesignerParentInfo(info.CurrentDesignerParent, EditControl);

      NewPosition = position;

      var changeType = SelectAction();

      UpdateAdorners(changeType);
    }

    /// <summary>
    /// Moves the element(s), takes into account re-parenting, selection change
    /// and moves along with the requested mouse movement.
    /// </summary>
    /// <param name="position">
    /// The new <see cref="Point"/>.
    /// </param>
    /// <returns>The last transaction committed.</returns>
    public ICompletedTransaction MoveElements(UIPosition position)
    {
      return MoveElements(position, MovementDirection.Any);
    }

    /// <summary>
    /// Moves the element(s), takes into account re-parenting, selection change
    /// and moves along with the requested mouse movement.
    /// </summary>
    /// <param name="position">
    /// The new <see cref="Point"/>.
    /// </param>
    /// <param name="customMovementAction">
    /// A custom movement action to use instead of the default.
    /// For instance, 
    /// <see cref="Navigation.DesignerNavigationManager.StackLayoutSelectionAndMovementHelper.HandleSelectionCommit"/>
    /// performs special actions when a <see cref="UserControlDesignerEditor"/> is resized.
    /// </param>
    /// <returns>The last transaction committed.</returns>
    public ICompletedTransaction MoveElements(UIPosition position, Action customMovementAction)
    {
      return MoveElements(position, MovementDirection.Any, null, customMovementAction);
    }

    /// <summary>
    /// Moves the element(s), takes into account re-parenting, selection change
    /// and moves along with the requested mouse movement.
    /// </summary>
    /// <param name="position">
    /// The new <see cref="Point"/>.
    /// </param>
    /// <param name="directionConstraint">
    /// The direction constraint.
    /// </param>
    /// <returns>The last committed transaction.</returns>
    public ICompletedTransaction MoveElements(UIPosition position, 
                                              MovementDirection directionConstraint)
    {
      return MoveElements(position, directionConstraint, null, null);
    }

    /// <summary>
    /// Moves the element(s), takes into account re-parenting, selection change
    /// and moves along with the requested mouse movement.
    /// </summary>
    /// <param name="position">
    /// The new <see cref="Point"/>.
    /// </param>
    /// <param name="directionConstraint">
    /// The direction constraint.
    /// </param>
    /// <param name="elements">
    /// The elements to move, instead of the ones being moved.
    /// </param>
    /// <param name="customMovementAction">
    /// A custom movement action to use instead of the default.
    /// For instance, 
    /// <see cref="Navigation.DesignerNavigationManager.StackLayoutSelectionAndMovementHelper.HandleSelectionCommit"/> 
    /// performs special actions when a <see cref="UserControlDesignerEditor"/>is resized.
    /// </param>
    /// <returns>The last committed transaction.</returns>
    public ICompletedTransaction MoveElements(UIPosition position, 
                                              MovementDirection directionConstraint,
                                              IEnumerable<FrameworkElement> elements,
                                              Action customMovementAction)
    {
      // This is set before the empty check, so even a call with nothing to move marks the movement
      // as revertible.
      CanRevertLastMovement = true;
      ReparentingInformation info = ReparentingInformation.FirstOrDefault();
      if (info == null)
      {
        return null;
      }
      ICompletedTransaction completedTransaction = null;
      Options.MovementDirection = directionConstraint;
      
      // Setting NewPosition re-runs the parent hit test. SelectAction depends on the interactive
      // target that this produces, so the order matters.
      NewPosition = position;
      MoveAction changeType = SelectAction();

      // need to update these, since we don't have perfect resolution after an undo/redo
      CurrentDesignerParentInfo = new DesignerParentInfo(info.CurrentDesignerParent, EditControl);
      NewDesignerParentInfo = CurrentDesignerParentInfo;

      IActiveTransaction transaction = null;
      if(ShouldBeginTransaction)
      {
        transaction = BeginTransaction("update pos", TransactionPurpose.NonUser);

        // When the transaction carries the "X3DoUnsnapSnap" tag, the manager is told that the
        // transaction contains nested transactions.
        if(transaction.GetTag("X3DoUnsnapSnap") != null)
        {
          ITransactionManager manager = EditControl.SourceFile.TransactionManager;
          manager.SetActiveTransactionContainedItems(ContainedItemCategory.NestedTransactions);
        }
      }

      if (changeType == MoveAction.Bounds)
      {
        ChangeBounds(elements);
      }
      else if (changeType == MoveAction.Parent)
      {
        // SelectAction returns Parent only when InteractiveDesignerParentInfo is non-null, so
        // dereferencing it here is covered.
        if (CanChangeParents(ReparentingInformation, InteractiveDesignerParentInfo.Interface))
        {
          ChangeParents(ReparentingInformation, InteractiveDesignerParentInfo.Interface);
        }
        else
        {
          // can't for some reason
          changeType = MoveAction.CantReparent;
        }

        // also update bounds
        ChangeBounds(elements);
      }

      if (customMovementAction != null)
      {
        customMovementAction();
      }

      // need to update transaction regardless of operation.
      if (transaction != null)
      {
        completedTransaction = transaction.Commit();

        // whoops
        if (completedTransaction.Status == TransactionResultStatus.FatalError)
        {
          LastMovementFailed = true;
          completedTransaction = null;
        }
        else
        {
          LastMovementFailed = false;
        }

        transaction.Dispose();
      }

      UpdateAdorners(changeType);
      return completedTransaction;
    }

    /// <summary>
    /// Sizes the elements given, optionally preventing flipping.
    /// </summary>
    /// <param name="position">The new <see cref="UIPosition"/>.</param>
    /// <param name="allowFlipping">
    /// Whether or not, like legacy, flipping should be honored.  Pass false
    /// if a resized BorderViewElement does not need to be flipped at the end 
    /// of resizing.
    /// </param>
    public void SizeElements(UIPosition position, bool allowFlipping)
    {
      // Uses the first sizing element's parent panel for every element. This requires at least one
      // sizing element.
      SnapHelper.SnapSizeElements(position, _sizingElements[0].GetParentPanel(), _sizingElements, allowFlipping);
    }

    /// <summary>
    /// Applies the make space move and resize operations.
    /// </summary>
    /// <remarks>
    /// This method will apply an open transaction if needed.
    /// </remarks>
    /// <param name="position">The new <see cref="UIPosition"/>.</param>
    public void MakeSpaceElements(UIPosition position)
    {
      // make space doesn't support flipping (!), becuase when you make space,
      // the element you are resizing should never be flipped.
      CanRevertLastMovement = true;
      // Interactive reparenting is turned off for the duration, so make-space only shifts items
      // and never moves them into another container. The caller's setting is restored afterward.
      var interactive = Options.AllowInteractiveReparenting;
      Options.AllowInteractiveReparenting = false;

      if (HasElementsToMoveOrSize)
      {
        if (ShouldBeginTransaction)
        {
          using (var transaction = BeginTransaction("Make Space", TransactionPurpose.NonUser))
          {
            MakeSpace(position);
            transaction.Commit();
          }

          // we don't error out here because the AsyncCompletedTransaction is committed when make space ends,
          // while the whole transaction is committed when the mouse up event happens
        }
        else
        {
          MakeSpace(position);
        }
      }

      Options.AllowInteractiveReparenting = interactive;
    }

    /// <summary>
    /// Determines if re-parenting is allowed for the <see cref="ReparentingInformation"/>s
    /// given for the new <see cref="IDesignerParent"/> specified.
    /// </summary>
    /// <param name="infos">
    /// The infos of the elements to re-parent.
    /// </param>
    /// <param name="newParent">
    /// The new parent.
    /// </param>
    /// <returns>
    /// Whether or not the re-parenting should be allowed.
    /// </returns>
    [SuppressMessage("Microsoft.Naming", 
                     "CA1704:IdentifiersShouldBeSpelledCorrectly",
                     MessageId="infos",
                     Justification="TODO")]
    public bool CanChangeParents(IEnumerable<ReparentingInformation> infos, IDesignerParent newParent)
    {
      NewDesignerParentInfo = new DesignerParentInfo(newParent, EditControl);

      // Only items that are both movable and reparentable count. The rest are silently left out
      // rather than blocking the move.
      var matchingInfos = infos.Where(info => DesignerNodeProperties.GetMoveable(info.VisualObject) && info.Reparentable);
      ILookup<IDesignerParent, ReparentingInformation> dictionary = matchingInfos.ToLookup(info => info.CurrentDesignerParent);

      var allowedRemovals = new List<ReparentingInformation>();
      foreach (IGrouping<IDesignerParent, ReparentingInformation> group in dictionary)
      {
        // Items are grouped by their current parent, and each parent must approve removing the
        // whole group. An item with no current parent (null key) is never counted as removable.
        if (group.Key != null && group.Key.CanRemoveChildren(group))
        {
          allowedRemovals.AddRange(group);
        }
      }

      var newParentInfo = new DesignerParentInfo(newParent, EditControl);
      // Remove all the elements where the new parent matches the current parent.
      IEnumerable<ReparentingInformation> reparentableElements = allowedRemovals.Where(info => info.Element != newParentInfo.Model && info.CurrentDesignerParent != newParent);
      
      if (reparentableElements.Any() && newParent.CanAddChildren(reparentableElements))
      {
        return true;
      }
      
      return false;
    }

    /// <summary>
    /// Re-parent a single element to a new target. <see cref="ChangeParents"/> for more information.
    /// </summary>
    /// <param name="info">
    /// The <see cref="ReparentingInformation"/> of the element to re-parent.
    /// </param>
    /// <param name="newParent">
    /// The new parent.
    /// </param>
    public void ChangeParent(ReparentingInformation info, IDesignerParent newParent)
    {
      ChangeParents(new[] { info }, newParent);
    }

    /// <summary>
    /// Re-parents a set of elements to a new target. This assumes that the 
    /// <see cref="CanChangeParents"/> call returned <c>true</c>.
    /// </summary>
    /// <param name="infos">
    /// The <see cref="ReparentingInformation"/> of the elements to re-parent.
    /// </param>
    /// <param name="newParent">
    /// The new parent.
    /// </param>
    [SuppressMessage("Microsoft.Naming", 
                     "CA1704:IdentifiersShouldBeSpelledCorrectly",
                     MessageId="infos",
                     Justification="TODO")]
    public void ChangeParents(IEnumerable<ReparentingInformation> infos, IDesignerParent newParent)
    {
      NewDesignerParentInfo = new DesignerParentInfo(newParent, EditControl);

      IActiveTransaction transaction = null;
      if(ShouldBeginTransaction)
      {
        transaction = BeginTransaction("Update Bounds", TransactionPurpose.NonUser);
      }

      // Filter to just the elements that can be reparented
      var parentedInfos = infos.Where(
          info => ((info.Reparentable ||
                    // This second clause allows any items to be removed; this should
                    // work like file delete where an item can be removed as long as it doesn't
                    // violate internal constraints.
                    (newParent == null && info.Deletable)) &&
                    DesignerNodeProperties.GetMoveable(info.VisualObject)) &&
                   info.CurrentDesignerParent != NewDesignerParentInfo.Interface).ToArray();

      // Remove the elements from their current designer parent.
      ILookup<IDesignerParent, ReparentingInformation> dictionary = parentedInfos.ToLookup(info => info.CurrentDesignerParent);
      // All removals happen before the single AddChildren call. An item is therefore never
      // attached to two parents at the same time.
      foreach (IGrouping<IDesignerParent, ReparentingInformation> group in dictionary)
      {
        // it is possible the previous parent is null, in which case the elements
        // should be added to the canvas.
        if (group.Key != null)
        {
          group.Key.RemoveChildren(group);
        }
      }

      // this goes after remove() so we don't try to do we re-parent oddness
      if (newParent != null && parentedInfos.Any())
      {
        newParent.AddChildren(parentedInfos);
      }
      
      // The current parent is updated even when no item was actually moved.
      CurrentDesignerParentInfo = NewDesignerParentInfo;
      if (transaction != null)
      {
        transaction.Commit();
        transaction.Dispose();
      }
    }

    /// <summary>
    /// Convenience method to reparent the current elements to the first designer parent.
    /// </summary>
    public void ChangeParentsToFirstAvailableParent()
    {
      // last ditch attempt to reparent.
      if (CanChangeParents(ReparentingInformation, FirstDesignerParentInfo.Interface))
      {
        // This is attempted only if CanChangeParents allows it, so a refused target leaves the
        // items where they are.
        ChangeParents(ReparentingInformation, FirstDesignerParentInfo.Interface);
      }
    }

    /// <summary>
    /// Gets whether or not  elements to move are present
    /// in the system.
    /// </summary>
    public bool HasElementsToMove
    {
      get
      {
        return _reparentingInformation != null && _reparentingInformation.Count > 0;
      }
    }

    /// <summary>
    /// Gets whether or not the system has elements to move 
    /// or size.
    /// </summary>
    public bool HasElementsToMoveOrSize
    {
      get
      {
        // _sizingElements is never null after construction, since every assignment creates a new
        // collection.
        return (_reparentingInformation != null && _reparentingInformation.Count > 0) ||
               _sizingElements.Count > 0;
      }
    }
    
    /// <summary>
    /// Finishes making space by specifying items that are locked
    /// or cannot be moved any longer.
    /// </summary>
    /// <param name="pos">The <see cref="UIPosition"/>.</param>
    public void FinishMakeSpace(UIPosition pos)
    {
      // Reparenting is turned off while finishing, so a make-space drag never drops items into a
      // new container. The make-space lists are cleared only after FinishMovement has run.
      var interactive = this.Options.AllowInteractiveReparenting;
      this.Options.AllowInteractiveReparenting = false;
      FinishMovement(pos);
      ClearMakeSpaceList(_makeSpaceRightElements);
      ClearMakeSpaceList(_makeSpaceDownElements);
      ClearMakeSpaceList(_sizingElements);
      Options.AllowInteractiveReparenting = interactive;
    }
    
    /// <summary>
    /// Finishes the movement by specifying items that are locked
    /// or cannot be moved any longer.
    /// </summary>
    /// <param name="pos">The <see cref="UIPosition"/>.</param>
    public void FinishMovement(UIPosition pos)
    {
      // Refreshes the drop targets for the final position before FinishPlacement uses them.
      NewPosition = pos;

      if (!LastMovementFailed)
      {
        FinishOperation(pos);
      }

      // Restores hit testing that FinishInitialization turned off. Without this, moved items would
      // stay unclickable.
      foreach (var info in ReparentingInformation)
      {
        // we know these are valid
        info.VisualObject.IsHitTestVisible = true;
      }

      RemoveAdorners();

      _reparentingInformation.Clear();
      SnapHelper.EndSnapping();

      // The targets are cleared last, after placement has used them.
      DropDesignerParentInfo = null;
      InteractiveDesignerParentInfo = null;
    }

    [SuppressMessage("Microsoft.Performance", 
                     "CA1822:MarkMembersAsStatic",
                     Justification="TODO")]
    private void ClearMakeSpaceList( Collection<FrameworkElement> list )
    {
      list.ForEach(fe => fe.IsHitTestVisible = true);
      // Items that received BeginMakeSpace in AddToMakeSpaceElements get the matching EndMakeSpace
      // here.
      list.OfType<ISelectableSubItems>()
        .ForEach(custom => custom.EndMakeSpace());
      
      list.Clear();
    }

    private void CommonInit( UIPosition position )
    {
      LastMovementFailed = false;
      RemovePreviewHighlights();

      _reparentingInformation.Clear();
      SnapHelper.Clear();
      _reparentOffset = new Point(0.0d, 0.0d);
      _initialMovePoint = position;
    }

    [SuppressMessage("Microsoft.Usage", 
                     "CA1801:ReviewUnusedParameters",
                     MessageId="position",
                     Justification="TODO")]
    private void FinishInitialization( UIPosition position )
    {
      // ensure all items can move
      ReparentingInformation = ReparentingInformation.Where(info => DesignerNodeProperties.GetMoveable(info.VisualObject)).ToList();

      foreach( var info in ReparentingInformation )
      {
        // since none of the individual designers know about this move,
        // this is the only place we can call this method without using hacks.
        info.VisualObject.IsHitTestVisible = false;
      }
    }

    [SuppressMessage("Microsoft.Usage", 
                     "CA1801:ReviewUnusedParameters",
                     MessageId="pos",
                     Justification="TODO")]
    private void FinishOperation( UIPosition pos )
    {
      if (!ReparentingInformation.Any())
      {
        return;
      }

      ReparentingInformation info = ReparentingInformation.First();

      // this check, up at the editor level description, checks to see if the most relaxed parent can be found
      if (Options.AllowInteractiveReparenting)
      {
        // Reparenting on finish is all-or-nothing. A single non-reparentable item keeps the whole
        // set in place.
        if(!ReparentingInformation.Where(t=>!t.Reparentable).Any())
        {
          if (info.CurrentDesignerParent != FirstDesignerParentInfo.Interface)
          {
            ChangeParentsToFirstAvailableParent();
          }
        }
      }

      var parent = FirstDesignerParentInfo.Interface;
      if (parent != null)
      {
        if(ShouldBeginTransaction)
        {
          using(var t = BeginTransaction("Finish placement", TransactionPurpose.NonUser))
          {
            parent.FinishPlacement(ReparentingInformation);
            t.Commit();
          }
        }
        else
        {
          parent.FinishPlacement( ReparentingInformation );
        }
      }
    }

    #region Movement Internals

    private Collection<ReparentingInformation> _reparentingInformation = new Collection<ReparentingInformation>();
    private Collection<FrameworkElement> _sizingElements = new Collection<FrameworkElement>();

    [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="TODO")]
    private UIPosition _initialMovePoint;
    [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="TODO")]
    private UIPosition _initialSizePoint;

    private UIPosition _newPosition;

    /// <summary>
    /// The setter copies into the existing collection instead of replacing it. Setting null just
    /// empties it.
    /// </summary>
    private IEnumerable<ReparentingInformation> ReparentingInformation
    {
      get
      {
        return _reparentingInformation;
      }
      set
      {
        _reparentingInformation.Clear();

        if (value != null)
        {
          _reparentingInformation.AddRange(value);
        }
      }
    }

    private MoveAction SelectAction()
    {
      // if we are in the canvas and this is a Parent
      if (Options.AllowInteractiveReparenting)
      {
        if (InteractiveDesignerParentInfo != null)
        {
          if (!ReparentingInformation.Where(t => !t.Reparentable).Any())
          {
            ReparentingInformation info = ReparentingInformation.FirstOrDefault();
            // Returns Parent only when the first item is not already a child of the target, so
            // hovering over the current parent stays a Bounds move.
            if (info != null && info.Reparentable && info.Element.Parent != InteractiveDesignerParentInfo.Model)
            {
              return MoveAction.Parent;
            }
          }
        }
      }

      return MoveAction.Bounds;
    }

    private void ChangeBounds(IEnumerable<FrameworkElement> constrainedElements)
    {
      ILookup<IDesignerParent, ReparentingInformation> _dictionary;
      
      _dictionary = ReparentingInformation.ToLookup(info => info.CurrentDesignerParent);
      
      foreach (IGrouping<IDesignerParent, ReparentingInformation> group in _dictionary)
      {
        IDesignerParent key = group.Key;
        if (key != null)
        {
          // When constrainedElements is given, only those items are repositioned. This is how
          // MakeSpace moves right-side and down-side items on separate axes.
          if (constrainedElements != null)
          {
            key.UpdatePositions(group.Where(i => constrainedElements.Contains(i.VisualObject)));
          }
          else 
          {
            key.UpdatePositions(group);
          }
        }
      }
    }

    private void MakeSpace(UIPosition position)
    {
      // The nested MoveElements calls run without their own transactions and join the caller's.
      // The previous flag is restored afterward.
      var useTransactions = _useTransactions;
      _useTransactions = false;
      if (_sizingElements.Count > 0)
      {
        SnapHelper.SnapSizeMakeSpaceElements(position, _sizingElements[0].GetParentPanel(), _sizingElements);
      }
      // Items to the right move only horizontally and items below move only vertically. Items
      // found in both lists are repositioned in each call.
      MoveElements(position, MovementDirection.Horizontal, _makeSpaceRightElements, null);
      MoveElements(position, MovementDirection.Vertical, _makeSpaceDownElements, null);

      _useTransactions = useTransactions;
    }

    private bool _useTransactions = true;
    private Collection<FrameworkElement> _makeSpaceRightElements = new Collection<FrameworkElement>();
    private Collection<FrameworkElement> _makeSpaceDownElements = new Collection<FrameworkElement>();

    private void AddChildrenToMakeSpace(Panel panel, FrameworkElement except, UIPosition startPosition)
    {
      Element parent = panel.GetModelForVisual();
      if (parent == null)
      {
        return;
      }

      AddChildrenToMakeSpace(parent, panel, except, startPosition, true, MovementDirection.Any);
    }

    private void AddChildrenToMakeSpace(Element parentElement,
                                        Panel panel, 
                                        FrameworkElement except, 
                                        UIPosition startPosition, 
                                        bool recurse,
                                        MovementDirection allowableDirections)
    {
      Point initialPosition = startPosition.GetPosition(panel);
      
      foreach (var child in parentElement.Children)
      {
        // For a nested diagram, the children are collected from its panel and only moved
        // vertically. Recursion into the nested diagram's own parent is disabled for this call.
        if (child is NestedDiagram)
        {
          var shellSubdiagram = EditControl.TryGetVisualForModel(child) as Panel;

          if (shellSubdiagram != null && shellSubdiagram != except)
          {
            MovementDirection direction = MovementDirection.Vertical;
            AddChildrenToMakeSpace(child, shellSubdiagram, shellSubdiagram, startPosition, false, direction);
          }
        }
        else
        {
          var childVisual = EditControl.TryGetVisualForModel(child);
          if (childVisual != null)
          {
            
            Rect childVisualBounds = childVisual.GetUIElementRect(panel);

            // A child is included when its bottom or right edge is at or past the start point,
            // even if it starts before that point. A child straddling the line is therefore also
            // pushed.
            double startY = childVisualBounds.Bottom;
            double startX = childVisualBounds.Right;

            // The excepted visual, its ancestors, and any visual sharing its model are left alone.
            // This prevents pushing the container the search came from.
            if (except == null
            || (childVisual != except
            && !PlatformSupport.IsAncestorOf(childVisual, except)
            && childVisual.GetModelForVisual() != except.GetModelForVisual()))
            {
              // if bounds below add point
              if (startY >= initialPosition.Y)
              {
                if ((allowableDirections & MovementDirection.Vertical) != 0)
                {
                  AddToMakeSpaceElements(_makeSpaceDownElements, childVisual, startPosition, MovementDirection.Vertical);
                }
              }

              if (startX >= initialPosition.X)
              {
                if ((allowableDirections & MovementDirection.Horizontal) != 0)
                {
                  AddToMakeSpaceElements(_makeSpaceRightElements, childVisual, startPosition, MovementDirection.Horizontal);
                }
              }
            }
          }
        }
      }

      // From a nested diagram, the search climbs outward: the container gets resized, then
      // siblings in the enclosing levels are pushed as well.
      if (recurse && parentElement is NestedDiagram)
      {
        Panel cpanel = panel.GetParentPanel();
        FrameworkElement ctarget = EditControl.TryGetVisualForModel(parentElement);
        FrameworkElement pctarget = EditControl.TryGetVisualForModel(parentElement.Parent);

        // Extension call on ctarget before ctarget is checked for null.
        FrameworkElement resizableElement = ctarget.GetResizableElement(cpanel, true);
        if (resizableElement != null)
        {
          AddToMakeSpaceElements(_sizingElements, resizableElement, startPosition, MovementDirection.None);
        }
        else if (ctarget != null && (ctarget).GetResizable() == true)
        {
          AddToMakeSpaceElements(_sizingElements, ctarget, startPosition, MovementDirection.None);
        }
        else if (pctarget != null && (pctarget).GetResizable() == true)
        {
          AddToMakeSpaceElements(_sizingElements, pctarget, startPosition, MovementDirection.None);
        }

        AddChildrenToMakeSpace(parentElement.Parent, panel, panel, startPosition, true, MovementDirection.Any);
        AddChildrenToMakeSpace(cpanel, pctarget, new UIPosition(panel, initialPosition));
      }
    }

    private static bool AddToMakeSpaceElements(Collection<FrameworkElement> elements, 
                                               FrameworkElement element,
                                               UIPosition startPosition,
                                               MovementDirection direction)
    {
      var returnValue = false;
      if (!elements.Contains(element))
      {
        var selectable = element as ISelectableSubItems;
        if (selectable != null)
        {
          selectable.BeginMakeSpace(startPosition, direction);
        }

        elements.Add(element);
      }

      // Always returns false, whether or not the element was added.
      return returnValue;
    }

    /// <summary>
    /// Begins a transaction on the source file's transaction manager.
    /// </summary>
    /// <param name="description">The description of the transaction.</param>
    /// <param name="purpose">The purpose of the transaction.</param>
    /// <returns>The active transaction.</returns>
    private IActiveTransaction BeginTransaction(string description, TransactionPurpose purpose)
    {
      ITransactionManager manager = EditControl.SourceFile.TransactionManager;
      return manager.BeginTransaction(description, purpose);
    }

    #endregion

    #region Adorners

    private AdornerManager _adornerManager = new AdornerManager();

    private void UpdateAdorners(MoveAction changeType)
    {
      UpdateParentHighlight(changeType);
      UpdateMoveAdorners(changeType);
      UpdateHoverAdorners(changeType);
    }

    private void RemoveAdorners()
    {
      RemovePreviewHighlights();
      // ToArray takes a copy first, because RemoveMoveAdorners removes entries from the dictionary
      // during the loop.
      _moveAdorners
        .ToArray()
        .ForEach(item => RemoveMoveAdorners(item.Key));
      RemoveHoverAdorners();
    }

    private void UpdateHoverAdorners(MoveAction changeType)
    {
      // Add hover adorners
      if (changeType != MoveAction.CantReparent &&
          Options.AllowInteractiveReparenting &&
          Options.AllowManualReparenting &&
          CurrentDesignerParentInfo.Interface != FirstDesignerParentInfo.Interface)
      {
        // Hover adorners are rebuilt only when the target parent changes. Otherwise the existing
        // ones are just repositioned below.
        if (_lastMouseOver != FirstDesignerParentInfo.Interface)
        {
          // If the pointer is moving onto a new parent, remove the old hover.
          RemoveHoverAdorners();
          _lastMouseOver = FirstDesignerParentInfo.Interface;

          var parentAdornerProvider = FirstDesignerParentInfo.Interface as IDesignerParentAdornerProvider;
          if (parentAdornerProvider != null)
          {
            var infos = parentAdornerProvider.GetDragOverAdorners(ReparentingInformation);
            if (infos != null)
            {
              infos.ForEach(adorner => _adornerManager.AddActiveAdorner(this, adorner.AdornedElement as FrameworkElement, adorner));
            }
          }
        }
      }
      else
      {
        RemoveHoverAdorners();
      }

      _adornerManager.GetAdorners(this)
        .ForEach(adorner => UpdateDesignerAdornerPosition(FirstDesignerParentInfo.Interface, adorner));      
    }

    private void RemoveHoverAdorners()
    {
      _adornerManager.RemoveAllAdorners(this, null);
      _lastMouseOver = null;
    }

    [SuppressMessage("Microsoft.Usage",
                     "CA1801:ReviewUnusedParameters",
                     MessageId = "changeType",
                     Justification = "TODO")]
    private void UpdateMoveAdorners(MoveAction changeType)
    {
      // remove the move adorners of parents that no longer hold moving elements
      var remove = _moveAdorners.Where(item => !ReparentingInformation.Any(info => info.CurrentDesignerParent == item.Key))
                                .ToList();

      remove.ForEach(item => RemoveMoveAdorners(item.Key));

      var dic = ReparentingInformation.ToLookup(info => info.CurrentDesignerParent);
      dic.ForEach(info => UpdateMoveAdorners(info.Key, info));
    }

    private void UpdateMoveAdorners(IDesignerParent forParent, IEnumerable<ReparentingInformation> infos)
    {
      if (forParent == null)
      {
        return;
      }

      if (!_moveAdorners.ContainsKey(forParent))
      {
        // create a new set of move adorners. Designers are not tracked, but
        // rather, the move adorners they give us are.
        var adorners = new List<Adorner>();
        
        // The entry is added before asking for adorners. A parent that returns none is still
        // recorded and is not asked again until it is removed.
        _moveAdorners.Add(forParent, adorners);

        var parentAdornerProvider = forParent as IDesignerParentAdornerProvider;
        if (parentAdornerProvider != null)
        {
          var _adorners = parentAdornerProvider.GetBoundsChangeAdorners(infos);
          if (_adorners != null)
          {
            adorners.AddRange(_adorners);
            adorners.ForEach(
                 adorner => _adornerManager.AddActiveAdorner(forParent, adorner.AdornedElement as FrameworkElement, adorner));
          }
        }
      }

      // update movable adorners
      _moveAdorners[forParent].ForEach(
              adorner => UpdateDesignerAdornerPosition(forParent, adorner));
    }

    private void RemoveMoveAdorners(IDesignerParent forParent)
    {
      _adornerManager.RemoveAllAdorners(forParent, null);
      _moveAdorners.Remove(forParent);
    }

    private Dictionary<IDesignerParent, List<Adorner>> _moveAdorners = new Dictionary<IDesignerParent, List<Adorner>>();

    [SuppressMessage("Microsoft.Usage", 
                     "CA1801:ReviewUnusedParameters",
                     MessageId="parent",
                     Justification="TODO")]    
    private void UpdateDesignerAdornerPosition(IDesignerParent parent, Adorner adorner)
    {
      var adornerInterface = adorner as IDesignerParentAdorner;
      if (adornerInterface != null)
      {
        adornerInterface.UpdatePositions(ReparentingInformation);
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="IDesignerParent"/> we are currently over.
    /// </summary>
    private IDesignerParent _lastMouseOver;

    private void UpdateParentHighlight(MoveAction changeType)
    {
      if (!Options.AllowInteractiveReparenting)
      {
        return;
      }

      // if designer is <see cref="UserControlViewElement"> , make sure we use the other object,
      // otherwise highlight is wrong
      FrameworkElement visual = FirstDesignerParentInfo.Visual;
      var showHighlight = DesignerSurfaceProperties.GetHighlightDesignerParents(visual);

      var parentAdornerProvider = FirstDesignerParentInfo.Interface as IDesignerParentAdornerProvider;
      if (parentAdornerProvider != null)
      {
        showHighlight &= parentAdornerProvider.ShowHighlightRect;
      }

      if (showHighlight)
      {
        if (changeType == MoveAction.Parent || FirstDesignerParentInfo.Interface.ReparentingStyle == ReparentingStyle.OnDrop)
        {
          // When the parent is the root element, the scroll viewer is highlighted instead.
          if (visual == visual.GetRootElement())
          {
            visual = EditControl.ScrollViewer;
          }

          var adorner = PreviewReparentAdorner as HighlightAdorner;

          if (adorner != null)
          {
            // A new highlight is created only when the target visual changes, which avoids flicker
            // on every pointer move.
            if (adorner.AdornedElement != visual)
            {
              PreviewReparentAdorner = new HighlightAdorner(visual, new SolidColorBrush(HighlightParentColor));
            }
          }
          else
          {
            PreviewReparentAdorner = new HighlightAdorner(visual, new SolidColorBrush(HighlightParentColor));
          }

          return;
        }
      }

      RemovePreviewHighlights();
    }

    private Adorner PreviewReparentAdorner
    {
      get
      {
        return _previewReparentAdorner;
      }
      set
      {
        if (value != null)
        {
          // The highlight must not take part in hit testing. Otherwise it would block the parent
          // search under the pointer.
          value.IsHitTestVisible = false;
          // Clears the old highlight through the setter's null branch before the new one is
          // registered.
          RemovePreviewHighlights();
          if (value != null)
          {
            _adornerManager.AddActiveAdorner(value, EditControl, value);
          }
        }
        else if (_previewReparentAdorner != null)
        {
          _adornerManager.RemoveAdorner(_previewReparentAdorner, EditControl, _previewReparentAdorner);
        }

        _previewReparentAdorner = value;
      }
    }
    private Adorner _previewReparentAdorner;

    private void RemovePreviewHighlights()
    {
      PreviewReparentAdorner = null;
    }
    #endregion
    
    #region Properties
    /// <summary>
    /// Whether the last movement can be reverted.
    /// </summary>
    public bool CanRevertLastMovement 
    { 
      get
      { 
        return _canRevertLastMovement;
      }
      set
      { 
        _canRevertLastMovement = value;
      }
    }
    private bool _canRevertLastMovement;

    /// <summary>
    /// Whether or not the last movement operation failed. Allows
    /// the parent class to determine when to revert the movement.
    /// </summary>
    internal bool LastMovementFailed 
    { 
      get
      { 
        return _lastMovementFailed;
      }
      set
      { 
        _lastMovementFailed = value;
      }
    }
    private bool _lastMovementFailed;
    #endregion

    private enum MoveAction
    {
      None,
      Bounds,
      Parent,
      CantReparent
    }
  }
}
