using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Holds a ConversionEntry, and resolves types from that entry.
    /// </summary>
    internal class ConversionEntryTypeName : TypeNameStrategy, IResolveToConversionEntry
    {
        /// <summary>
        /// The placeholder type is chosen here, so every entry gets one before anything resolves
        /// it; only allowed entries get an empty class or typedef named by their converter's
        /// relative dependency name.
        /// </summary>
        internal ConversionEntryTypeName(QualifiedName typedefName, ConversionEntry conversionEntry)
            : base(typedefName)
        {
            ConversionEntry = conversionEntry;
            if (ConversionEntryIsAllowed(ConversionEntry))
            {
                // The cast holds only because ConversionEntryIsAllowed requires an
                // ISignatureDefinitionConverter, which is taken to be a
                // DefinitionGeneratingConverter.
                QualifiedName className = ((DefinitionGeneratingConverter)conversionEntry.Converter).RelativeDependencyName;
                if (ConversionEntry.ClassicFile is ClassFile)
                {
                    PlaceholderType = TypeConverter.DefineEmptyClass(className);
                }
                else
                {
                    PlaceholderType = TypeConverter.DefineEmptyTypedef(className);
                }
            }
            else
            {
                // Signature definitions use the relative dependency name of the actual Typedef, even if it's not the same as the current FileName.
                // If there's not a signature, just assume the FileName is correct. If this assumption is wrong, the graph will report a conflict.
                PlaceholderType = MakeClassOrTypedef(new QualifiedName(conversionEntry.NextGenFileName));
            }
        }

        internal ConversionEntry ConversionEntry { get; private set; }

        /// <summary>
        /// This is called in the constructor and again at resolve time, so an entry aborted in
        /// between resolves to Unset.
        /// </summary>
        private bool ConversionEntryIsAllowed(ConversionEntry conversionEntry)
        {
            // The Aborted flag is read from the stored property, while the other checks use the
            // argument; in the constructor both are the same entry because the property is set
            // first.
            return conversionEntry.IsConvertible && !ConversionEntry.Aborted && conversionEntry.Converter is global::NationalInstruments.Conversion.Classic.Converters.ISignatureDefinitionConverter;
        }

        protected override async Task<ValriTor> ResolveTypeDefinitionInternalAsync(ITypeDefinitionResolver resolver)
        {
            // If we have an actual definition (and we know it could not implicitly define an enum), use it
            if (ConversionEntryIsAllowed(ConversionEntry))
            {
                // Entries that pass the checks have a real signature, so the resolver gets the
                // whole entry instead of the placeholder.
                return await resolver.ResolveTypeAsync(ConversionEntry);
            }

            // Otherwise just return Unset.
            return ValriTor.Unset;
        }
    }
}
