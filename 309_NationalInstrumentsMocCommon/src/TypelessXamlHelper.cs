using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon
{
    public static class TypelessXamlHelper
    {
        /// <summary>
        /// Converts the ValriTor to a runtime type and builds the typeless XAML element from that
        /// type.
        /// </summary>
        public static TypelessXamlElement CreateAppropriateTypelessXamlElementForType(NationalInstruments.DataTypes.ValriTor type)
        {
            var cSharpType = NationalInstruments.DataTypes.PFTypes.ValriTorToRuntimeType(type);
            return XamlGenerationHelper.CreateTypelessElementForType(cSharpType);
        }
    }
}
