using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    /// <summary>
    /// A multirate diagram part (content, method call, data initialization, simulation options, the diagram model)
    /// seen as the model element it is.
    /// </summary>
    public interface IElement
    {
        Element AsElement { get; }
    }
}
