using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A view model of a model element in a designer.
    /// </summary>
    public interface IElementViewModel : IViewModel
    {
        /// <summary>Gets the model element of the view model.</summary>
        Element Element { get; }
    }
}
