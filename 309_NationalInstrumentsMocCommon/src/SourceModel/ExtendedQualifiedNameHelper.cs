using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// ExtendedQualifiedNameHelper class
    /// </summary>
    public static class ExtendedQualifiedNameHelper
    {
        /// <summary>
        /// Creates ExtendedQualifiedName for the specified data item.
        /// </summary>
        /// <param name="dataItem">The data item for which to create the ExtendedQualifiedName.</param>
        /// <returns>The extended qualified name for the specified data item</returns>
        public static ExtendedQualifiedName CreateExtendedQualifiedName(this DataItem dataItem)
        {
            // Fully qualified to call the compiler's helper, since this class has the same name;
            // the name is built from the referencing envoy and the item's identifier.
            return global::NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateContentExtendedQualifiedName(dataItem.ElementServices.ReferencingEnvoy, dataItem.Identifier);
        }
    }
}
