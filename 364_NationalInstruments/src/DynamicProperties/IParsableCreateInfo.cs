using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Information used to create a parsable object.
    /// </summary>
    public interface IParsableCreateInfo : IServiceAggregator, IQueryService
    {
        /// <summary>
        /// Gets the composition host.
        /// </summary>
        ICompositionHost Host { get; }

        /// <summary>
        /// Gets the reason the object is created.
        /// </summary>
        ParsableCreationReason CreationReason { get; }

        /// <summary>
        /// Gets or sets a value indicating whether an exception is thrown for unknown content.
        /// </summary>
        bool ThrowExceptionForUnknownContent { get; set; }

        /// <summary>
        /// Gets the XML reader.
        /// </summary>
        XmlReader XmlReader { get; }

        /// <summary>
        /// Gets or sets the new owner.
        /// </summary>
        IParsable NewOwner { get; set; }

        /// <summary>
        /// Gets the version information.
        /// </summary>
        IParsableVersionInformation ParsableVersionInformation { get; }

        /// <summary>
        /// Gets the error reporter.
        /// </summary>
        IParsableErrorReporter ErrorReporter { get; }
    }
}
