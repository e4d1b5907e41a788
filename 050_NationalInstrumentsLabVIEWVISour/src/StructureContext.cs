namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Manages a structure (creates a <see cref="IDisposable"/> for and End node).
    /// </summary>
    public sealed class StructureContext : IDisposable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureContext"/> class.
        /// </summary>
        /// <param name="generator">generator context to end the structure on Dispose</param>
        /// <param name="prefix">prefix for structure</param>
        public StructureContext(VirtualInstrumentGenerator generator, string prefix)
        {
            _generator = generator;
            _prefix = prefix;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets the structure prefix.
        /// </summary>
        public string Prefix
        {
            get
            {
                return _prefix;
            }
        }

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Implements Disposable Pattern.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "It is")]
        public void Dispose()
        {
            // Disposing ends the structure on the generator, so a using block around this context
            // closes the structure when the block exits.
            GC.SuppressFinalize(this);
            // The generator receives this context, so it can identify which started structure to
            // close by its prefix.
            _generator.EndStructure(this);
        }

        #endregion

        /// <summary>
        /// The generator to call EndStructure on.
        /// </summary>
        private VirtualInstrumentGenerator _generator;

        /// <summary>
        /// The prefix of the start structure.
        /// </summary>
        private string _prefix;
    }
}
