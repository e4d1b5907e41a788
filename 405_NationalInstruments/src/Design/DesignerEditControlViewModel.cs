using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a designer: the edit control whose document's elements it shows, and through which its tools
    /// (such as the data tools of <see cref="IDataToolHelper"/>) reach the editor.
    /// </summary>
    public partial class DesignerEditControlViewModel
    {
        // The designer of each edit control, so an edit control's editor finds the designer that shows its document.
        private static readonly ConditionalWeakTable<DocumentEditControl, DesignerEditControlViewModel> _designers =
            new ConditionalWeakTable<DocumentEditControl, DesignerEditControlViewModel>();

        private readonly Dictionary<Element, IElementViewModel> _viewModels = new Dictionary<Element, IElementViewModel>();

        private Definition _definition;

        /// <summary>Initializes a new instance of the <see cref="DesignerEditControlViewModel"/> class.</summary>
        /// <param name="editControl">The edit control of the designer.</param>
        public DesignerEditControlViewModel(DocumentEditControl editControl)
        {
            EditControl = editControl;
            if (editControl != null)
            {
                _designers.Remove(editControl);
                _designers.Add(editControl, this);
            }
        }

        /// <summary>Gets or sets whether a click on a container selects the child under the pointer rather than the
        /// container (a user preference of all designers).</summary>
        public static bool ContainersFavorChildSelection { get; set; }

        /// <summary>Gets the edit control of the designer.</summary>
        public DocumentEditControl EditControl { get; }

        /// <summary>Gets the edit control of the document the designer edits (its <see cref="EditControl"/>).</summary>
        public DocumentEditControl DocumentEditor => EditControl;

        /// <summary>Gets the selection tool made for the designer last (it selects what the designer's find service
        /// finds), or null.</summary>
        internal SelectionToolViewModel SelectionTool { get; set; }

        /// <summary>Gets the edit site of the designer's edit control.</summary>
        public DocumentEditSite EditSite => DocumentEditSite.GetEditSite(EditControl);

        /// <summary>Gets or sets the definition (the root of the view) the designer edits; its transaction manager
        /// records the designer's edits.</summary>
        public Definition Definition
        {
            get { return _definition; }
            set
            {
                _definition = value;
                UpdateEditingRoots();
            }
        }

        /// <summary>Gets or sets the panel that shows the definition's elements (the designer's surface).</summary>
        public PlatformVisual EditPanel { get; set; }

        /// <summary>Gets whether the designer is shown (its surface is visible), so its selection follows the layout.</summary>
        public bool IsActivated => EditPanel != PlatformVisual.NullVisual && EditPanel.AsUIElement?.IsVisible == true;

        /// <summary>Gets or sets the adorners of the designer's surface.</summary>
        public AdornerManager AdornerManager { get; set; }

        /// <summary>Gets whether the designer shows a movement handle beside its selection (for touch, where a press
        /// on an element scrolls the view); none of this assembly's designers does.</summary>
        public virtual bool IsMoveHandleSupported()
        {
            return false;
        }

        /// <summary>Gives the keyboard focus to the designer's surface.</summary>
        public void Focus()
        {
            if (EditPanel != PlatformVisual.NullVisual)
            {
                EditPanel.Focus();
            }
        }

        /// <summary>
        /// Gets the view model of a model element, creating it the first time: the one the view model providers
        /// exported for the designer's edit control make (<see cref="ViewModelProvider.GetProviders"/>, the most
        /// specific first), else a <see cref="WireViewModel"/> for a wire, a <see cref="LayoutControlViewModel"/> for a layout
        /// model, a <see cref="TextViewModel"/> for a free label, a <see cref="RootDiagramViewModel"/> for a root diagram, a <see cref="VisualViewModel"/> for another visual model, a <see cref="ViewElementViewModel"/> for an
        /// element with a place in the view, else an <see cref="ElementViewModel"/>; each provider is then told of it.
        /// One element has one view model in a designer.
        /// </summary>
        /// <param name="parent">The view model of the element's parent, or null to leave it unset.</param>
        /// <param name="element">The model element.</param>
        public IElementViewModel FindOrCreateViewModelForModel(IViewModel parent, Element element)
        {
            if (element == null)
            {
                return null;
            }
            IElementViewModel viewModel;
            if (!_viewModels.TryGetValue(element, out viewModel))
            {
                var providers = GetViewModelProviders(element);
                var created = CreateViewModel(element, providers);
                _viewModels.Add(element, created);
                if (created is ElementViewModel createdElementViewModel)
                {
                    createdElementViewModel.EditControl = this;
                }
                viewModel = created;
                foreach (var provider in providers)
                {
                    provider.OnAnyViewModelCreated(element, created);
                }
                ViewModelAdded?.Invoke(created);
            }
            if (parent != null && viewModel is ElementViewModel elementViewModel)
            {
                elementViewModel.ParentViewModel = parent;
            }
            (viewModel as ElementViewModel)?.EnsureInitialized();
            return viewModel;
        }

        /// <summary>
        /// Makes a second view model of a model element that shows it under a facade (a docked constant's rollover shows
        /// the constant's value under its literal facade): made as <see cref="FindOrCreateViewModelForModel"/> makes one,
        /// with <see cref="ElementViewModel.CreatedWithFacade"/> set to the facade; not kept as the element's view model.
        /// </summary>
        /// <param name="element">The model element.</param>
        /// <param name="facade">The name of the facade.</param>
        /// <returns>The new view model, or null without an element.</returns>
        public IElementViewModel CreateViewModelForModel(Element element, string facade = null)
        {
            if (element == null)
            {
                return null;
            }
            var created = CreateViewModel(element, GetViewModelProviders(element));
            if (created is ElementViewModel elementViewModel)
            {
                elementViewModel.CreatedWithFacade = facade;
                elementViewModel.EditControl = this;
                elementViewModel.EnsureInitialized();
            }
            return created;
        }

        private List<IProvideViewModels> GetViewModelProviders(Element element)
        {
            return ViewModelProvider.GetProviders(Host ?? Definition?.Host ?? element.Host, EditControl?.GetType()).ToList();
        }

        private static IElementViewModel CreateViewModel(Element element, IEnumerable<IProvideViewModels> providers)
        {
            return providers.Select(provider => provider.CreateViewModel(element)).FirstOrDefault(made => made != null)
                ?? (element is Wire wire ? new WireViewModel(wire)
                : element is LayoutControlModel ? new LayoutControlViewModel(element)
                : element is TextModel ? new TextViewModel(element)
                : element is ShapeModel ? new ShapeViewModel(element)
                : element is ImageModel ? new ImageViewModel(element)
                : element is VisualModel ? new VisualViewModel(element)
                : element is RootDiagram ? new RootDiagramViewModel(element)
                : element is Diagram ? new ViewElementParentViewModel(element)
                : element is IViewElement ? new ViewElementViewModel(element)

                : new ElementViewModel(element));
        }

        /// <summary>Gets the visual that shows a model element in this designer: the view of its view model, or the
        /// null visual when the element has no view model or view here.</summary>
        /// <param name="model">The model element.</param>
        /// <returns>The visual, or <see cref="PlatformVisual.NullVisual"/>.</returns>
        public PlatformVisual TryGetVisualForModel(Element model)
        {
            IElementViewModel viewModel;
            return model != null && _viewModels.TryGetValue(model, out viewModel) && viewModel is ElementViewModel elementViewModel
                ? elementViewModel.View
                : PlatformVisual.NullVisual;
        }

        /// <summary>Gets the designer made last for an edit control, or null.</summary>
        /// <param name="editControl">The edit control.</param>
        /// <returns>The designer, or null.</returns>
        internal static DesignerEditControlViewModel GetDesignerOfEditControl(DocumentEditControl editControl)
        {
            DesignerEditControlViewModel designer = null;
            return editControl != null && _designers.TryGetValue(editControl, out designer) ? designer : null;
        }

        /// <summary>Gets or sets the designer's active tool (set by the designer when it starts with its edit control's
        /// default tool).</summary>
        public IDesignerToolViewModel ActiveTool { get; set; }

        /// <summary>Gets the designer control that made the view model (null for a view model made without one).</summary>
        internal DesignerEditControl DesignerControl { get; set; }

        /// <summary>
        /// Makes a tool the designer's active tool until the returned object is disposed, when the tool active before comes
        /// back (381's shift register and linked tunnel match tools run so while the user picks a match).
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <returns>The object whose disposal ends the tool's turn.</returns>
        public IDisposable ActivateTemporaryTool(IDesignerToolViewModel tool)
        {
            var previous = ActiveTool;
            SetActiveTool(tool);
            return new DisposeAction(() => SetActiveTool(previous));
        }

        private void SetActiveTool(IDesignerToolViewModel tool)
        {
            if (DesignerControl != null)
            {
                DesignerControl.ActiveTool = tool;
            }
            else
            {
                ActiveTool = tool;
            }
        }

        /// <summary>Gets the designer's tool of a type: the active tool, one of the tools of an aggregate active tool, or the
        /// selection tool; null when there is none.</summary>
        /// <typeparam name="T">The type of tool.</typeparam>
        /// <returns>The tool, or null.</returns>
        public T FindTool<T>() where T : class
        {
            return ActiveTool as T ?? (ActiveTool as AutoToolViewModel)?.Tools.OfType<T>().FirstOrDefault() ?? SelectionTool as T;
        }

        /// <summary>Gets the tool of a type of the designer a visual is in (<see cref="FindTool{T}()"/>); null when the
        /// visual is in no designer (341's arrows ask from their view).</summary>
        /// <typeparam name="T">The type of tool.</typeparam>
        /// <param name="visual">The visual.</param>
        /// <returns>The tool, or null.</returns>
        public static T FindTool<T>(PlatformVisual visual) where T : class
        {
            return DesignerEditControl.GetDesigner(visual.Visual)?.FindTool<T>();
        }

        /// <summary>
        /// Hit tests the definition's view at a position of the designer's surface: the deepest visible view element
        /// whose bounds hold the position (each element's bounds are in its owner's space), the last drawn first.
        /// Null when the position is over no element.
        /// </summary>
        public DesignerHitTest GetCurrentHitTest(UIPosition position)
        {
            var point = position.GetPosition(EditPanel);
            var hit = GetHitTest(point);
            var panel = EditPanel.AsUIElement;
            if (hit != null && panel != null)
            {
                hit.OverVisual = System.Windows.Media.VisualTreeHelper.HitTest(panel, point)?.VisualHit ?? hit.ClosestSelectableView;
            }
            return hit;
        }

        /// <summary>Hit tests the definition's view at a point of the definition's space (see
        /// <see cref="GetCurrentHitTest"/>); a view model that forwards its selection (<see cref="IForwardSelection"/>)
        /// gives its target.</summary>
        public DesignerHitTest GetHitTest(SMPoint point)
        {
            var hit = Definition == null ? null : HitTest(Definition, point.X, point.Y);
            var viewModel = hit == null ? null : FindOrCreateViewModelForModel(null, hit);
            return hit == null ? null : new DesignerHitTest((viewModel as IForwardSelection)?.SelectionTargetViewModel ?? viewModel, point)
            {
                OverViewModel = viewModel,
                Position = new UIPosition(EditPanel, point),
            };
        }

        private static Element HitTest(Element owner, float x, float y)
        {
            foreach (var component in owner.Components.Reverse())
            {
                var view = component as IViewElement;
                if (view == null || !view.Visible)
                {
                    continue;
                }
                var bounds = view.Bounds;
                if (x >= bounds.Left && x <= bounds.Left + bounds.Width && y >= bounds.Top && y <= bounds.Top + bounds.Height)
                {
                    return HitTest(component, x - bounds.Left, y - bounds.Top) ?? component;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// What lies under a position of a designer's surface.
    /// </summary>
    public class DesignerHitTest
    {
        /// <summary>Initializes a new instance of the <see cref="DesignerHitTest"/> class.</summary>
        public DesignerHitTest(IElementViewModel closestSelectable, SMPoint point)
        {
            ClosestSelectable = closestSelectable;
            Point = point;
        }

        /// <summary>Gets the view model of the innermost selectable element under the position.</summary>
        public IElementViewModel ClosestSelectable { get; }

        /// <summary>Gets the view of <see cref="ClosestSelectable"/>, or the empty visual.</summary>
        public PlatformVisual ClosestSelectableView => (ClosestSelectable as ElementViewModel)?.View ?? default(PlatformVisual);

        /// <summary>Gets the position, in the space of the designer's definition.</summary>
        public SMPoint Point { get; }

        /// <summary>Gets the visual directly under the position (the innermost one the designer's surface hit tests),
        /// else the view of <see cref="ClosestSelectable"/>.</summary>
        public PlatformVisual OverVisual
        {
            get { return _overVisual.IsEmpty ? ClosestSelectableView : _overVisual; }
            internal set { _overVisual = value; }
        }

        private PlatformVisual _overVisual;

        /// <summary>Gets the view model of the innermost element under the position (before a view model that forwards its
        /// selection gives its target), else <see cref="ClosestSelectable"/>.</summary>
        public IElementViewModel OverViewModel
        {
            get { return _overViewModel ?? ClosestSelectable; }
            internal set { _overViewModel = value; }
        }

        private IElementViewModel _overViewModel;

        /// <summary>Gets the position on the designer's surface (its <see cref="Point"/> in the surface's coordinates).</summary>
        public UIPosition Position { get; internal set; }

        /// <summary>Gets the view model that the position picks: <see cref="ClosestSelectable"/>.</summary>
        public IElementViewModel BestViewModel() => ClosestSelectable;

        /// <summary>Gets the visual that the position picks: <see cref="OverVisual"/>.</summary>
        public PlatformVisual BestVisual() => OverVisual;
    }
}
