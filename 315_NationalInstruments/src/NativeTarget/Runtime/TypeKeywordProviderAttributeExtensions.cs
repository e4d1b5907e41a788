using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Names the keyword provider of a type (NativeTargetTypes marks the ActiveX variant type with it).
    /// </summary>
    public static class TypeKeywordProviderAttributeExtensions
    {
        /// <summary>The attribute that holds the name of the type's keyword provider.</summary>
        public const string TypeKeywordProviderAttributeName = "TypeKeywordProvider";

        /// <summary>
        /// Adds the persisted attribute that names the keyword provider of the type being built.
        /// </summary>
        public static void AddTypeKeywordProviderAttribute(this NIAttributedBaseBuilder builder, string keywordProviderName)
        {
            builder.AddAttribute(TypeKeywordProviderAttributeName, keywordProviderName, true);
        }
    }
}
