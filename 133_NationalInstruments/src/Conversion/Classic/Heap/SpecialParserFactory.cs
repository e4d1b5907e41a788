using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Initializes ISpecialParser instances.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SpecialParserFactory
    {
        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="contractName">Name of the contract.</param>
        /// <param name="errorLog">The error log.</param>
        /// <param name="stringEncoding">The string encoding.</param>
        /// <returns>ISpecialParser.</returns>
        public virtual ISpecialParser CreateInstance(string contractName, IMessageLog errorLog, System.Text.Encoding stringEncoding)
        {
            // The parser is looked up by contract name, such as the XnodeLibVersionParser export.
            var instance = Host.GetExportedValue<ISpecialParser>(contractName);
            // Parsers are exported as shared, so these settings are written onto an instance that
            // is reused; the last caller's log and encoding win.
            if (instance != null)
            {
                instance.ErrorLog = errorLog;
                instance.StringEncoding = stringEncoding;
            }

            return instance;
        }
    }
}
