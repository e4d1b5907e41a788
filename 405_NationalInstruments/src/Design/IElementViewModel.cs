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
        /// <summary>Gets the model element of the view model.</summary>
        Element Element { get; }

        /// <summary>Gets whether the element can be moved in the designer.</summary>
        bool Moveable { get; }

        /// <summary>Gets whether the element can be copied (a Ctrl drag of it copies).</summary>
        bool CanCopy { get; }

        /// <summary>Raised when the view model gets another visual.</summary>
        event EventHandler<ViewChangedArgs> ViewChanged;
    }
}
