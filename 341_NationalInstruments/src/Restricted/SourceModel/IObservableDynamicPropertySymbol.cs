using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A dynamic property symbol whose values can be observed.
    /// </summary>
    internal interface IObservableDynamicPropertySymbol
    {
        /// <summary>
        /// Gets the observer of the property.
        /// </summary>
        ISystemModelPropertyObserver Observer { get; }
    }
}
