using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the designer's navigation tool, which part 318's panel edit control puts first
    // in its tool set; its visual, nested in the designer (DesignerEditControl), hands it the pointer.

    /// <summary>
    /// The view model of the designer's tool that moves the view over the document (pans it): a press of the left
    /// button grabs the view, which follows the pointer until the button is released. Its visual is the outermost of a
    /// tool set's visuals, so it sees the press before the tools inside it.
    /// </summary>
    public class NavigateToolViewModel : DesignerToolViewModel
    {
        private SMPoint? _grab;

        /// <summary>Gets or sets whether the view is panned only while a modifier key (Alt) is held, so that the other
        /// tools get the pointer otherwise.</summary>
        public bool PanOnModifier { get; set; }

        /// <summary>Gets whether the view is being panned.</summary>
        public bool IsPanning => _grab != null;

        /// <inheritdoc />
        public override bool IsEditTool => false;

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new NavigateTool(this);
        }

        /// <summary>A press of the left button: unless the tool pans only with the modifier key and it is not held, the
        /// point of the designer's root view under the pointer is grabbed.</summary>
        /// <param name="pointInView">Where the press was, in the coordinates of the designer's root view.</param>
        /// <param name="modifierKeyDown">Whether the modifier key (Alt) is held.</param>
        /// <returns>Whether the tool took the press.</returns>
        public bool ProcessMouseDown(SMPoint pointInView, bool modifierKeyDown)
        {
            if (Designer == null || (PanOnModifier && !modifierKeyDown))
            {
                return false;
            }
            _grab = pointInView;
            return true;
        }

        /// <summary>A move of the pointer while panning: the grabbed point of the view is brought under it.</summary>
        /// <param name="position">Where the pointer is.</param>
        /// <returns>Whether the view is being panned.</returns>
        public bool ProcessMouseMove(UIPosition position)
        {
            if (_grab == null)
            {
                return false;
            }
            Designer?.EditControl?.Designer?.MoveModelPositionToUIPosition(new Point(_grab.Value.X, _grab.Value.Y), Designer.RootModel, position);
            return true;
        }

        /// <summary>Starts panning at a position whatever the modifier key (another tool, as the debugging tool, pans
        /// with this one): the point of the designer's root view under the pointer is grabbed.</summary>
        /// <param name="position">Where the pointer is.</param>
        public void StartPan(UIPosition position)
        {
            var rootView = Designer?.RootModeledVisual ?? PlatformVisual.NullVisual;
            var view = rootView.IsEmpty ? Designer?.EditPanel ?? PlatformVisual.NullVisual : rootView;
            if (Designer != null && !view.IsEmpty)
            {
                _grab = position.GetPosition(view);
            }
        }

        /// <summary>Brings the grabbed point under the pointer while panning.</summary>
        /// <param name="position">Where the pointer is.</param>
        public void UpdatePanPosition(UIPosition position)
        {
            ProcessMouseMove(position);
        }

        /// <summary>Ends the pan.</summary>
        public void StopPan()
        {
            _grab = null;
        }

        /// <summary>The button is released (or the pointer lost): the pan ends.</summary>
        /// <returns>Whether the view was being panned.</returns>
        public bool ProcessMouseUp()
        {
            bool panning = IsPanning;
            _grab = null;
            return panning;
        }
    }

    /// <summary>The visual of the navigation tool: it hands the pointer to its view model (the preview events, which it
    /// gets before the tools nested inside it).</summary>
    internal sealed class NavigateTool : DesignerTool
    {
        /// <summary>Initializes a new instance of the <see cref="NavigateTool"/> class.</summary>
        /// <param name="viewModel">The view model of the tool.</param>
        public NavigateTool(NavigateToolViewModel viewModel)
            : base(viewModel)
        {
        }

        private new NavigateToolViewModel ViewModel => (NavigateToolViewModel)base.ViewModel;

        /// <inheritdoc />
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            var rootView = Designer?.RootModeledVisual ?? PlatformVisual.NullVisual;
            var view = rootView.IsEmpty ? Designer?.EditPanel ?? PlatformVisual.NullVisual : rootView;
            if (!e.Handled && ViewModel.ProcessMouseDown(new UIPosition(this, e).GetPosition(view), KeyboardHelpers.IsAltKeyDown()))
            {
                CaptureMouse();
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (ViewModel.ProcessMouseMove(new UIPosition(this, e)))
            {
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            if (ViewModel.ProcessMouseUp())
            {
                ReleaseMouseCapture();
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            ViewModel.ProcessMouseUp();
        }
    }
}
