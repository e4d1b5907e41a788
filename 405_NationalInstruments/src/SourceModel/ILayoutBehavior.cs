using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The layout system of a panel or container (absolute, flexible, ...), a service of the element whose children it
    /// lays out; the editing behaviors it allows (z-order, movement, alignment, distribution) are its services.
    /// </summary>
    public interface ILayoutBehavior : IQueryService
    {
    }
}
