using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Defines a behavior for obtaining all the information necessary to convert a particular type.
    /// </summary>
    public interface ITypeDefinitionResolver
    {
        /// <summary>
        /// Get the <see cref="TypeNameStrategy" /> for a typedef.
        /// </summary>
        /// <param name="typedefName">Qualified name of the typedef.</param>
        /// <returns>A <see cref="TypeNameStrategy" /> for the given typedef.</returns>
        /// <remarks>
        /// This method will resolve the given name using the standard type resolution machinery.
        /// If the name can't be used to produce a strategy, default will be returned.
        /// </remarks>
        TypeNameStrategy GetTypedefNameStrategy(QualifiedName typedefName);

        /// <summary>
        /// Resolves a type by its qualified name.
        /// </summary>
        /// <param name="typeName">Qualified name of the type.</param>
        /// <returns>Resolved NI Type.</returns>
        /// <remarks>
        /// This will fetch the type resulting from converting the LabVIEW file, statechart, or refnum definition
        /// defined at <paramref name="typeName"/>. It will resolve recursively and return the same governing builtin
        /// type that the given type would produce.
        /// </remarks>
        Task<ValriTor> ResolveTypeAsync(QualifiedName typeName);

        /// <summary>
        /// Resolves a type from its conversion entry.
        /// </summary>
        /// <param name="typeEntry">Conversion entry of the type.</param>
        /// <returns>Resolved NI Type.</returns>
        Task<ValriTor> ResolveTypeAsync(ConversionEntry typeEntry);
    }

    /// <summary>
    /// Non-exclusive reason for ignoring a typedef in file.
    /// </summary>
    internal enum IgnoredTypedefReason
    {
        /// <summary>
        /// None is zero, the default, and means the typedef is not ignored. The members are
        /// sequential rather than bit flags, so a field holds one reason at a time. OR-ing two
        /// reasons gives a different member: Mapping | UnresolvableName is 1 | 2 = 3, which reads
        /// back as AmbiguousName.
        /// </summary>
        None,

        /// <summary>
        /// The typedef is mapping-ignored.
        /// </summary>
        Mapping,

        /// <summary>
        /// The typedef name is unresolvable.
        /// </summary>
        UnresolvableName,

        /// <summary>
        /// The typedef name is ambiguous.
        /// </summary>
        AmbiguousName,

        /// <summary>
        /// The typedef type is unconvertible.
        /// </summary>
        UnconvertibleType,

        /// <summary>
        /// The file at the typedef entry wasn't converted.
        /// </summary>
        StandaloneFile
    }
}
