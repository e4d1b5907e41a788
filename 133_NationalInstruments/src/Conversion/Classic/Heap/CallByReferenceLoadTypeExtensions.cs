using NationalInstruments.Dfir;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This class holds thunk methods regarding the conversion of CallByReferenceLoadType to its dfir equivalent.
    /// </summary>
    public static class CallByReferenceLoadTypeExtensions
    {
        /// <summary>
        /// Converts an instance of <see cref="CallByReferenceLoadType"/> to an instance of <see cref="CallByReferenceLoadTypes"/>.
        /// </summary>
        /// <param name="callByReferenceLoadType">Load type for states of VIs called by reference.</param>
        /// <returns>Its Dfir equivalent.</returns>
        public static CallByReferenceLoadTypes ToDfirCallByReferenceLoadTypes(this CallByReferenceLoadType callByReferenceLoadType)
        {
            // Only ReloadForEachCall and LoadAndRetain have a mapping. Every other value becomes
            // None.
            return callByReferenceLoadType == CallByReferenceLoadType.ReloadForEachCall ?
                CallByReferenceLoadTypes.ReloadForEachCall : callByReferenceLoadType == CallByReferenceLoadType.LoadAndRetain ?
                CallByReferenceLoadTypes.LoadAndRetain : CallByReferenceLoadTypes.None;
        }
    }
}
