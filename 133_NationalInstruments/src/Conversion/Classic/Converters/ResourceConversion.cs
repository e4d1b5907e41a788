using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.SharedResourceCollections.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Class to convert a project resource.
    /// </summary>
    public class ResourceConversion
    {
        /// <summary>
        /// The conversion context that will be used for conversion
        /// </summary>
        public ProjectConversionContext Context { get; internal set; }

        /// <summary>
        /// The conversion entry of the shared resource collection to which this conversion corresponds to.
        /// </summary>
        public ConversionEntry SharedResourceCollectionEntry { get; internal set; }

        /// <summary>
        /// The instance of a shared resource collection that will be used for conversion.
        /// </summary>
        public SharedResourceCollection SharedResourceCollection { get; internal set; }

        /// <summary>
        /// Message log that is associated with the resource.
        /// </summary>
        public IMessageLog ErrorLog => this.SharedResourceCollectionEntry?.ErrorLog ?? this.Context.ErrorLog;

        /// <summary>
        /// Converts the signature of a resource. This method executes before linker updates are performed.
        /// </summary>
        public virtual Task ConvertResourceSignatureBeforeLinkerUpdatesAsync()
        {
            // The default is a no-op; subclasses override only the phases they need.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Converts the signature of a resource. This method executes after linker updates are performed.
        /// </summary>
        public virtual Task ConvertResourceSignatureAfterLinkerUpdatesAsync()
        {
            // The default is a no-op, run after linker updates so that converted names are already
            // known.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Converts the body of a resource.
        /// </summary>
        /// <remarks>
        /// Usually this method converts the contents of a resource. If the Shared Resource Collection
        /// is of an unknown type or it is an alien file, the conversion consist of making a move or a copy of the file in the new system.
        /// </remarks>
        public virtual Task ConvertResourceBodyAsync()
        {
            // The default is a no-op; a subclass handling unknown or alien files would move or
            // copy the file here.
            return AsyncHelpers.CompletedTask;
        }
    }
}
