using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The assembly's strings that the array constant reads under this name (written new: declared in no part); each is
    /// looked up in the assembly's string resources as <see cref="LocalizedStrings"/> looks up its own.
    /// </summary>
    internal static class SR
    {
        /// <summary>
        /// Gets the name of the transaction that changes the value of an array constant's element.
        /// </summary>
        internal static string ArrayUpdateArrayElementValue_TransactionName =>
            LocalizedStrings.ResourceManager.GetString("ArrayUpdateArrayElementValue_TransactionName", LocalizedStrings.Culture);
    }
}
