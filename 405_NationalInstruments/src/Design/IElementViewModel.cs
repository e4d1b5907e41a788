using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A view model of a model element in a designer.
    /// </summary>
    public interface IElementViewModel : IViewModel, IQueryService
    {
        /// <summary>Gets the edit site of the designer the view model is in, or null (309's type definition reference and 341's
        /// drop handlers refresh or hand on the site).</summary>
        NationalInstruments.Shell.DocumentEditSite EditSite { get; }

        /// <summary>Gets the model element of the view model.</summary>
        Element Element { get; }

        /// <summary>Gets whether the element can be moved in the designer.</summary>
        bool Moveable { get; }

        /// <summary>Gets whether the element can be copied (a Ctrl drag of it copies).</summary>
        bool CanCopy { get; }

        /// <summary>Gets whether the element is shown.</summary>
        bool Visible { get; }

        /// <summary>Gets or sets the opacity of the element's whole view (not saved); fully opaque at first.</summary>
        double Opacity { get; set; }

        /// <summary>Raised when the view model gets another visual.</summary>
        event EventHandler<ViewChangedArgs> ViewChanged;

        /// <summary>Attaches a service to the view model (a view model provider attaches the run-finished service of a
        /// text, image or shape), which its <see cref="IQueryService.QueryService{T}"/> gives.</summary>
        /// <param name="service">The service.</param>
        void AttachService(object service);

        /// <summary>Gets the view model of the designer that shows the element, or null.</summary>
        DesignerEditControlViewModel EditControl { get; }

        /// <summary>Gets whether the element can be selected in a view (its context menu is built only then).</summary>
        /// <param name="source">The view.</param>
        /// <returns>Whether it can be selected.</returns>
        bool IsSelectable(PlatformVisual source);

        /// <summary>Called when the view model is selected (300's hierarchy nodes select their wires through it).</summary>
        /// <param name="mode">How it is selected.</param>
        /// <param name="source">The visual pressed, or the null visual.</param>
        /// <param name="elementSelection">The selection it joins, or null.</param>
        /// <param name="position">Where the press was, or null.</param>
        /// <returns>Whether the view model is selected.</returns>
        bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position);

        /// <summary>Called when the view model is deselected.</summary>
        /// <param name="wasHardSelected">Whether it was selected (not only shown as interacted with).</param>
        /// <param name="deselectSoftSelectionOnly">Whether only its soft selection goes.</param>
        void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly);
    }
}
