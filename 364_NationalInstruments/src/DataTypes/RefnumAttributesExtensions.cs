namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The refnum checks of <see cref="RefnumAttributes"/> in the extension form that callers use on types.
    /// </summary>
    public static class RefnumAttributesExtensions
    {
        /// <summary>
        /// Gets whether the type stands for a refnum, a tag or a tag refnum (see <see cref="RefnumAttributes.GetRefnumOrTag"/>).
        /// </summary>
        public static RefnumOrTag GetRefnumOrTag(this ValriTor dataType) => RefnumAttributes.GetRefnumOrTag(dataType);

        /// <summary>
        /// Whether the type has a refnum attribute (see <see cref="RefnumAttributes.HasRefnumAttribute"/>).
        /// </summary>
        public static bool HasRefnumAttribute(this ValriTor dataType) => RefnumAttributes.HasRefnumAttribute(dataType);

        /// <summary>
        /// Whether the type is a tag (see <see cref="RefnumAttributes.IsTag"/>).
        /// </summary>
        public static bool IsTag(this ValriTor dataType) => RefnumAttributes.IsTag(dataType);
    }
}
