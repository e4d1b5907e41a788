using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Redefinition of <see cref="NationalInstruments.SourceModel.IMarkupExtensionItemTypeProvider"/> within MOC licensing level
    /// </summary>
    public interface ILiteralModelXamlGeneratorHelper
    {
        /// <summary>
        /// Returns the XAML element to be inserted when the For Each Block is converted into a loop.
        /// </summary>
        /// <param name="valueBinding">The binding for the value to be dispensed in each iteration of the loop
        /// If this is null, then the corresponding element should not be populated with binding.</param>
        TypelessXamlElement Generate(MarkupExtension valueBinding);
    }
}
