using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Converts classic refnum types and values.
    /// </summary>
    public interface IRefnumConverter
    {
        /// <summary>
        /// Converts the specified refnum type.
        /// </summary>
        /// <param name="refnumType">Refnum type to convert</param>
        /// <param name="typeConverter">Type converter to use for nested types</param>
        /// <param name="errorLog">Log for conversion messages</param>
        /// <returns>A task with the conversion result</returns>
        Task<TypeConversionResult> ConvertRefnumTypeAsync(RefnumType refnumType, ITypeConverter typeConverter, IMessageLog errorLog);

        /// <summary>
        /// Converts the specified refnum value.
        /// </summary>
        /// <param name="context">Value conversion context</param>
        /// <param name="value">Value to convert</param>
        /// <returns>The converted value</returns>
        object ConvertRefnumValue(ValueConversionContext context, object value);

        /// <summary>
        /// Determines whether the refnum type with the specified class and type name is supported.
        /// </summary>
        bool SupportsRefnumType(string className, string typeName);
    }

    /// <summary>
    /// A refnum converter that also reports type signature dependencies.
    /// </summary>
    public interface IRefnumConverterWithDependencies : IRefnumConverter
    {
        /// <summary>
        /// Finds the dependencies of the type signature of the specified refnum type.
        /// </summary>
        /// <param name="visitor">Type dependency visitor</param>
        /// <param name="refnumType">Refnum type to inspect</param>
        /// <param name="usagePhase">Phase in which the dependencies are used</param>
        /// <returns>The scheduled dependencies</returns>
        IEnumerable<ScheduledDependency> FindTypeSignatureDependencies(ITypeDependencyVisitor visitor, RefnumType refnumType, ConversionPhase usagePhase);
    }
}
