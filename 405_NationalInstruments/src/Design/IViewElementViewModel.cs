using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A view model of an element that has a place and size in a designer (a node, a control, a wire...).
    /// </summary>
    public interface IViewElementViewModel : IElementViewModel, ISelectableItem
    {
        /// <summary>Gets the view element of the view model.</summary>
        IViewElement ViewElement { get; }

        /// <summary>Gets whether the element can be selected in a view (the one member both <see cref="IElementViewModel"/>
        /// and <see cref="ISelectableItem"/> give a view element: 318's panel asks it of a view element).</summary>
        /// <param name="source">The view.</param>
        /// <returns>Whether it can be selected.</returns>
        new bool IsSelectable(PlatformVisual source);

        /// <summary>Gets whether the align and distribute commands move the element.</summary>
        bool Alignable { get; }

        /// <summary>Gets the smallest size the element can be given in the designer (empty: no limit).</summary>
        SMSize MinimumSize { get; }

        /// <summary>Gets the place and size of the element in its diagram or panel.</summary>
        SMRect Bounds { get; }

        /// <summary>Gets how the element's view and model share its size (309's docked constants ask it of the view model).</summary>
        ViewSizeMode ViewSizeMode { get; }

        /// <summary>Makes the element's view under its parent's view and binds the view model to it.</summary>
        /// <param name="parent">The parent's view.</param>
        /// <returns>The view, or the null visual.</returns>
        PlatformVisual CreateView(PlatformVisual parent);

        /// <summary>Makes a visual the view of the view model.</summary>
        /// <param name="view">The visual.</param>
        void BindToView(PlatformVisual view);

        /// <summary>Lets go of the view at once (309's array constant drops its element's view before it makes another).</summary>
        void ForceDisposeView();

        /// <summary>Places the element with its top left corner at a point of its parent.</summary>
        /// <param name="topLeft">The point, in the parent's coordinates.</param>
        void SetElementPosition(System.Windows.Point topLeft);
    }
}
