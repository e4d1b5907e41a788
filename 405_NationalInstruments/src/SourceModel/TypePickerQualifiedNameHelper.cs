using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the envoy index under which the envoys a type picker offers (type definitions,
    // user-defined refnum classes) are recorded; 309's and 351's type-picker index services add and remove their envoys
    // under it, so the picker finds them all by one kind and key.

    /// <summary>
    /// The envoy index of the types a type picker offers.
    /// </summary>
    public static class TypePickerQualifiedNameHelper
    {
        /// <summary>
        /// Gets the kind and key of the envoy index the type picker's envoys are recorded under.
        /// </summary>
        public static KindAndKey DefaultKindAndKey { get; } = new KindAndKey("NI_TypePicker", "TypePickerType");
    }
}
