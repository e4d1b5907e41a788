using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Moves a designer's elements: the elements keep the pointer's offset from where the movement began, each
    /// through the layout of its container (a layout without movement, such as a flexible one, places its elements
    /// itself), and they go into the container under the pointer when it takes them. A movement is one transaction.
    /// </summary>
    public class MovementHelper
    {
        private readonly List<ReparentingInformation> _infos = new List<ReparentingInformation>();
        private SMPoint _startPoint;
        private SMPoint _newPoint;

        /// <summary>Initializes a new instance of the <see cref="MovementHelper"/> class.</summary>
        /// <param name="editControl">The designer whose elements move.</param>
        /// <param name="options">What the movement may do (null: the defaults).</param>
        public MovementHelper(DesignerEditControlViewModel editControl, MovementOptions options)
        {
            EditControl = editControl;
            Options = options ?? new MovementOptions();
        }

        /// <summary>Gets the designer whose elements move.</summary>
        public DesignerEditControlViewModel EditControl { get; }

        /// <summary>Gets what the movement may do.</summary>
        public MovementOptions Options { get; }

        /// <summary>Gets the pointer's position when the movement began.</summary>
        public UIPosition StartPosition => new UIPosition(EditControl.EditPanel, _startPoint);

        /// <summary>Gets the pointer's position when the movement began (<see cref="StartPosition"/>, as the moved
        /// elements' parents read it through <see cref="Design.ReparentingInformation.MovementContext"/>).</summary>
        public UIPosition InitialMovePoint => StartPosition;

        /// <summary>Gets or sets what started the movement (<see cref="Design.MovementSource.Unknown"/> unless the starter
        /// tells).</summary>
        public MovementSource MovementSource { get; set; }

        /// <summary>Gets the offsets the moved elements keep from the pointer, taken when the movement began.</summary>
        public SnapMoveSizeHelper SnapHelper { get; } = new SnapMoveSizeHelper();

        /// <summary>Gets or sets whether the movement may be taken back as a whole (true when it begins); a parent that
        /// tore down what the elements came from clears it. This designer offers no such revert yet (a movement's
        /// transaction is undone as any other), so only the parents read it.</summary>
        public bool CanRevertLastMovement { get; set; } = true;

        /// <summary>Gets the pointer's position now.</summary>
        public UIPosition NewPosition => new UIPosition(EditControl.EditPanel, _newPoint);

        /// <summary>Gets the moved elements.</summary>
        public IEnumerable<ReparentingInformation> ReparentingInformation => _infos;

        /// <summary>Gets whether there are elements to move.</summary>
        public bool HasElementsToMove => _infos.Count > 0;

        /// <summary>Gets the designer parent the elements are in now.</summary>
        public DesignerParentInfo CurrentDesignerParentInfo { get; private set; }

        /// <summary>Gets the designer parent under the pointer that takes the elements as they are dragged.</summary>
        public DesignerParentInfo InteractiveDesignerParentInfo { get; private set; }

        /// <summary>Gets the first designer parent the elements may go into (the one under the pointer).</summary>
        public DesignerParentInfo FirstDesignerParentInfo => InteractiveDesignerParentInfo;

        /// <summary>Begins a movement of the moveable elements of view models at a pointer position.</summary>
        public void InitializeMovement(UIPosition position, IEnumerable<IElementViewModel> viewModels)
        {
            InitializeMovement(position.GetPosition(EditControl.EditPanel), viewModels);
        }

        /// <summary>Begins a movement of the moveable elements of view models at a point of the designer's surface.</summary>
        public void InitializeMovement(SMPoint point, IEnumerable<IElementViewModel> viewModels)
        {
            _infos.Clear();
            _startPoint = point;
            _newPoint = point;
            _infos.AddRange(viewModels.Where(viewModel => viewModel.Moveable && viewModel.Element is IViewElement)
                .Select(viewModel => new ReparentingInformation(viewModel, GetModelOrderIndex(viewModel)) { MovementContext = this }));
            CanRevertLastMovement = true;
            SnapHelper.StartOffset.Clear();
            SnapHelper.BeginSnapMoveElements(point, _infos.Select(info => info.ViewModel).OfType<IViewElementViewModel>());
            var parent = _infos.Select(info => info.CurrentDesignerParent).FirstOrDefault(p => p != null);
            CurrentDesignerParentInfo = parent == null ? null : new DesignerParentInfo(parent, EditControl);
            InteractiveDesignerParentInfo = CurrentDesignerParentInfo;
        }

        /// <summary>Moves the elements to keep the pointer's offset from the start, in one transaction. Returns whether
        /// the elements moved.</summary>
        public bool MoveElements(UIPosition position) => MoveElements(position.GetPosition(EditControl.EditPanel));

        /// <summary>Moves the elements to keep the offset of a point of the designer's surface from the start, in one
        /// transaction. Returns whether the elements moved.</summary>
        public bool MoveElements(SMPoint point)
        {
            var transactionManager = _infos.Select(info => info.Element.TransactionManager).FirstOrDefault(m => m != null);
            if (transactionManager == null)
            {
                return false;
            }
            _newPoint = point;
            UpdateMovementStateDuringMove();
            foreach (var info in _infos)
            {
                info.NewPoint = NewPosition;
                info.NewDesignerParent = FirstDesignerParentInfo;
            }
            using (var transaction = transactionManager.BeginTransaction("Move", TransactionPurpose.User))
            {
                if (FirstDesignerParentInfo != null && FirstDesignerParentInfo.Interface != CurrentDesignerParentInfo?.Interface
                    && ShouldAttemptToChangeParentToFirstAvailableParent(_infos[0]))
                {
                    ChangeParentsToFirstAvailableParent();
                }
                var now = _newPoint;
                foreach (var info in _infos.Where(info => IsMovedByOffset(info.Element)))
                {
                    PlaceAtPointerOffset(info, now);
                }
                foreach (var group in _infos.Where(info => info.CurrentDesignerParent != null).GroupBy(info => info.CurrentDesignerParent))
                {
                    group.Key.UpdatePositions(group);
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>Places a moved element so that it keeps its offset from the pointer (taken at the start, or again by its
        /// parent through <see cref="SnapHelper"/>) at a point of the designer's surface.</summary>
        /// <param name="info">The moved element.</param>
        /// <param name="now">The pointer's position, in the root's coordinates.</param>
        internal void PlaceAtPointerOffset(ReparentingInformation info, SMPoint now)
        {
            var viewElement = info.Element as IViewElement;
            if (viewElement == null)
            {
                return;
            }
            var rootBounds = info.StartRootBounds;
            SMPoint offset;
            var rootTarget = info.ViewModel is IViewElementViewModel viewModel && SnapHelper.StartOffset.TryGetValue(viewModel, out offset)
                ? new SMRect(now.X - offset.X, now.Y - offset.Y, rootBounds.Width, rootBounds.Height)
                : new SMRect(rootBounds.X + now.X - _startPoint.X, rootBounds.Y + now.Y - _startPoint.Y, rootBounds.Width, rootBounds.Height);
            var target = ((IViewElement)null).TransformRect(rootTarget, viewElement.GetParent());
            viewElement.Left = target.X;
            viewElement.Top = target.Y;
        }

        /// <summary>Ends the movement at a pointer position: the elements move there and their parents place them.
        /// Returns whether the elements moved.</summary>
        public bool FinishMovement(UIPosition position) => FinishMovement(position.GetPosition(EditControl.EditPanel));

        /// <summary>Ends the movement at a point of the designer's surface (see <see cref="FinishMovement(UIPosition)"/>).</summary>
        public bool FinishMovement(SMPoint point)
        {
            var moved = MoveElements(point);
            foreach (var group in _infos.Where(info => info.CurrentDesignerParent != null).GroupBy(info => info.CurrentDesignerParent))
            {
                group.Key.FinishPlacement(group);
            }
            _infos.Clear();
            return moved;
        }

        /// <summary>Gets the place of the view model's element among its parent's children.</summary>
        public virtual int GetModelOrderIndex(IElementViewModel viewModel)
        {
            var element = viewModel.Element;
            var siblings = element?.Owner is IViewElementParent parent
                ? parent.Children.OfType<Element>()
                : element?.Owner?.Components ?? Enumerable.Empty<Element>();
            return siblings.ToList().IndexOf(element);
        }

        /// <summary>Finds the designer parent under <see cref="NewPosition"/>.</summary>
        /// <remarks>When overriding this method be sure to call this first.</remarks>
        public virtual void UpdateMovementStateDuringMove()
        {
            var parent = FindDesignerParentAt(_newPoint);
            InteractiveDesignerParentInfo = parent == null ? null : new DesignerParentInfo(parent, EditControl);
        }

        /// <summary>Gets whether the elements should go into the first available parent; the anchor is the first
        /// moved element.</summary>
        protected virtual bool ShouldAttemptToChangeParentToFirstAvailableParent(ReparentingInformation anchor)
        {
            return Options.AllowInteractiveReparenting && anchor.Reparentable
                && FirstDesignerParentInfo?.Interface.ReparentingStyle != ReparentingStyle.Disabled;
        }

        /// <summary>Gets whether the elements may leave their parents and go into a new one.</summary>
        public bool CanChangeParents(IEnumerable<ReparentingInformation> infos, IDesignerParent newParent)
        {
            var newModel = new DesignerParentInfo(newParent, EditControl).Model;
            var removable = infos.Where(info => info.Reparentable).GroupBy(info => info.CurrentDesignerParent)
                .Where(group => group.Key != null && group.Key.CanRemoveChildren(group)).SelectMany(group => group)
                .Where(info => info.Element != newModel && info.CurrentDesignerParent != newParent).ToList();
            return newParent != null && removable.Any() && newParent.CanAddChildren(removable);
        }

        /// <summary>Takes the reparentable elements out of their parents and adds them to a new one.</summary>
        public void ChangeParents(IEnumerable<ReparentingInformation> infos, IDesignerParent newParent)
        {
            var moved = infos.Where(info => info.Reparentable && info.CurrentDesignerParent != newParent).ToList();
            foreach (var group in moved.Where(info => info.CurrentDesignerParent != null).GroupBy(info => info.CurrentDesignerParent))
            {
                group.Key.RemoveChildren(group);
            }
            if (newParent != null && moved.Any())
            {
                newParent.AddChildren(moved);
            }
            foreach (var info in moved)
            {
                info.CurrentDesignerParent = newParent;
            }
            CurrentDesignerParentInfo = newParent == null ? null : new DesignerParentInfo(newParent, EditControl);
        }

        /// <summary>Moves the elements into the first available parent when it takes them.</summary>
        public virtual void ChangeParentsToFirstAvailableParent()
        {
            if (FirstDesignerParentInfo != null && CanChangeParents(_infos, FirstDesignerParentInfo.Interface))
            {
                ChangeParents(_infos, FirstDesignerParentInfo.Interface);
            }
        }

        /// <summary>Gets whether an element keeps the pointer's offset: its container's layout moves its elements
        /// (one with no layout behavior places them where they are put).</summary>
        protected virtual bool IsMovedByOffset(Element element)
        {
            var layout = element.GetLayoutBehavior();
            return layout == null || layout.QueryService<IMovementBehavior>().FirstOrDefault() != null;
        }

        // The deepest visible element under the point (in the root's coordinates) whose view model is a designer
        // parent that takes elements (not Disabled), the moved elements and what they hold left out; else the root's,
        // when it is one.
        private IDesignerParent FindDesignerParentAt(SMPoint point)
        {
            var root = EditControl.RootModel;
            if (root == null)
            {
                return null;
            }
            var moved = new HashSet<Element>(_infos.Select(info => info.Element));
            var found = EditControl.FindOrCreateViewModelForModel(null, root) as IDesignerParent;
            var owner = root;
            float x = point.X, y = point.Y;
            if (root is IViewElement rootView)
            {
                x -= rootView.Left;
                y -= rootView.Top;
            }
            while (owner != null)
            {
                Element next = null;
                foreach (var component in owner.Components.Reverse())
                {
                    var view = component as IViewElement;
                    if (view == null || !view.Visible || moved.Contains(component))
                    {
                        continue;
                    }
                    var bounds = view.Bounds;
                    if (x >= bounds.Left && x <= bounds.Left + bounds.Width && y >= bounds.Top && y <= bounds.Top + bounds.Height)
                    {
                        next = component;
                        x -= bounds.Left;
                        y -= bounds.Top;
                        break;
                    }
                }
                if (next != null && EditControl.FindOrCreateViewModelForModel(null, next) is IDesignerParent parent
                    && parent.ReparentingStyle != ReparentingStyle.Disabled)
                {
                    found = parent;
                }
                owner = next;
            }
            return found;
        }

        /// <summary>Prepares a visual that moves along with a dragged element (a control's label): while it moves it is
        /// no target of the pointer, so the drop finds the container under it. Disposing the result restores it.</summary>
        /// <param name="visual">The visual that moves.</param>
        /// <returns>What undoes the preparation.</returns>
        public static System.IDisposable PrepareVisualForMovement(PlatformVisual visual)
        {
            var wasHitTestVisible = visual.IsHitTestVisible;
            visual.SetIsHitTestVisible(false);
            return new MovementPreparation(() => visual.SetIsHitTestVisible(wasHitTestVisible));
        }

        private sealed class MovementPreparation : System.IDisposable
        {
            private System.Action _restore;

            public MovementPreparation(System.Action restore)
            {
                _restore = restore;
            }

            public void Dispose()
            {
                _restore?.Invoke();
                _restore = null;
            }
        }
    }

    /// <summary>
    /// A designer parent of a movement, with its element and the visual that shows it.
    /// </summary>
    public class DesignerParentInfo
    {
        /// <summary>Initializes a new instance of the <see cref="DesignerParentInfo"/> class.</summary>
        public DesignerParentInfo(IDesignerParent parent, DesignerEditControlViewModel editControl)
        {
            Interface = parent;
            Model = (parent as IElementViewModel)?.Element;
            _editControl = editControl;
        }

        private readonly DesignerEditControlViewModel _editControl;

        /// <summary>Gets the designer parent.</summary>
        public IDesignerParent Interface { get; }

        /// <summary>Gets the parent's element.</summary>
        public Element Model { get; }

        /// <summary>Gets the visual that shows the parent's element.</summary>
        public PlatformVisual Visual => _editControl?.TryGetVisualForModel(Model) ?? default(PlatformVisual);
    }
}
