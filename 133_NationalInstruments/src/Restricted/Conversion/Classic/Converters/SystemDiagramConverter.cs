/*
 * Converts a system diagram file by handing each step to the resource conversions the file holds.
 * Each method casts ClassicFile to SystemDiagramFile and walks ResourceConversions in order,
 * awaiting one resource before starting the next. SetProjectConversionContext gives every resource
 * the same project context. The two signature methods and the body conversion then run the
 * matching step on each resource, with the signature work split before and after linker updates.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Internal class - See 'InternalExports.cs'

    internal class SystemDiagramConverter : ClassicFileConverter, ISignatureDefinitionConverter
    {
        /// <summary>
        /// The suppression covers CA2214, calls to overridable members during construction; this
        /// constructor adds no logic of its own.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SystemDiagramConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : base(host, conversionEntry)
        {
        }

        internal void SetProjectConversionContext(ProjectConversionContext projectConversionContext)
        {
            // The cast throws InvalidCastException if ClassicFile is not a SystemDiagramFile; each
            // method below makes the same cast.
            var systemDiagramFile = (SystemDiagramFile) ClassicFile;
            foreach (var resourceConverter in systemDiagramFile.ResourceConversions)
            {
                // Every resource receives the same context instance.
                resourceConverter.Context = projectConversionContext;
            }
        }

        /// <summary>
        /// Resources are handled one at a time; an exception stops the loop and leaves the later
        /// resources unprocessed.
        /// </summary>
        public async Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            var systemDiagramFile = (SystemDiagramFile) ClassicFile;
            foreach (var resourceConverter in systemDiagramFile.ResourceConversions)
            {
                await resourceConverter.ConvertResourceSignatureAfterLinkerUpdatesAsync();
            }
        }

        public async Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            var systemDiagramFile = (SystemDiagramFile) ClassicFile;
            foreach (var resourceConverter in systemDiagramFile.ResourceConversions)
            {
                await resourceConverter.ConvertResourceSignatureBeforeLinkerUpdatesAsync();
            }
        }

        /// <summary>
        /// Body conversion awaits each resource's ConvertResourceBodyAsync in collection order.
        /// </summary>
        protected override async Task ConvertInternalAsync()
        {
            var systemDiagramFile = (SystemDiagramFile) ClassicFile;
            foreach (var resourceConverter in systemDiagramFile.ResourceConversions)
            {
                await resourceConverter.ConvertResourceBodyAsync();
            }
        }
    }
}
