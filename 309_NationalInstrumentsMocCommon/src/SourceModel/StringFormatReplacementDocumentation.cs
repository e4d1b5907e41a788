using System;
using System.Globalization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Documentation object that will format itself with the passed in arguments.
    /// </summary>
    /// <remarks>
    /// This may be useful when frequent calls to the resource manager cause too much {@see CachedUICulture} overhead.
    /// </remarks>
    public sealed class StringFormatReplacementDocumentation : IDocumentation
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="baseDocumentation">The underlying Documentation object.</param>
        /// <param name="args">The objects with which to replace the format.</param>
        public StringFormatReplacementDocumentation(IDocumentation baseDocumentation, params object[] args)
        {
            _baseDocumentation = baseDocumentation;
            _args = args;
        }

        #region IDocumentation Members

        /// <inheritdoc />
        public string Name
        {
            // The invariant culture fixes how numeric or date arguments are written, whatever the
            // UI culture. A base Name of "{0} Count" with args { "Loop" } gives "Loop Count". A
            // placeholder index beyond the args array throws FormatException each time this is
            // read.
            get { return String.Format(CultureInfo.InvariantCulture, _baseDocumentation.Name, _args); }
        }

        /// <inheritdoc />
        public string Description
        {
            // Formatted again on every read, so a change in the base documentation appears without
            // rebuilding this wrapper.
            get { return String.Format(CultureInfo.InvariantCulture, _baseDocumentation.Description, _args); }
        }

        /// <inheritdoc />
        public string InstanceName
        {
            // The same args fill the placeholders of all three strings.
            get { return String.Format(CultureInfo.InvariantCulture, _baseDocumentation.InstanceName, _args); }
        }

        #endregion

        /// <summary>
        /// The underlying Documentation object.
        /// </summary>
        private readonly IDocumentation _baseDocumentation;

        /// <summary>
        /// The objects with which to replace the format.
        /// </summary>
        private readonly object[] _args;
    }
}
