using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the editing rules of a view element that part 318's LabelViewModel overrides, and the hook it is told
    // of its view through.
    public partial class ViewElementViewModel
    {
        /// <summary>Gets whether the view model is the only one in its designer's selection.</summary>
        public bool IsSingleSelected => IsSelected && EditControl.SelectionTool.SelectedItems.Take(2).Count() == 1;

        /// <summary>Gets whether the element's view holds the keyboard focus (the view or one of its parts).</summary>
        public bool IsFocused => View.AsUIElement?.IsKeyboardFocusWithin == true;

        /// <summary>Gets whether the element can be resized in the designer: by default, any view element.</summary>
        public virtual bool Resizable => ViewElement != null;

        /// <summary>Gets whether other elements snap to the element: by default, any view element.</summary>
        public virtual bool SnapTo => ViewElement != null;

        /// <summary>Gets whether the element can be moved into another container: by default, any view element.</summary>
        public override bool Reparentable => ViewElement != null;

        /// <summary>Gets whether the element shows a selection adorner while selected: the standard one by default.</summary>
        protected virtual bool ShouldHaveSelectionAdorner => ShowStandardSelectionAdorner;

        /// <summary>Makes the context help services of the view model; none by default.</summary>
        public override void CreateContextHelpServices()
        {
        }

        /// <summary>Called after the view model was bound to another view; nothing by default.</summary>
        /// <param name="oldView">The view it was bound to before, or the null visual.</param>
        protected virtual void OnBoundViewChanged(PlatformVisual oldView)
        {
        }

        /// <inheritdoc />
        protected override void OnViewChanged(ViewChangedArgs args)
        {
            base.OnViewChanged(args);
            AttachViewEvents(args.OldView, args.View);
            OnBoundViewChanged(args.OldView);
        }
    }
}
