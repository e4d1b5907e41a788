using System;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Configuration entry for a VI SubVI object that needs to be mutated.
    /// </summary>
    public class ConfigurableMethodCallTerminalMutationEntry
    {
        /// <summary>
        /// Instantiates a new instance of ConfigurableMutationEntry.
        /// </summary>
        /// <param name="viFileName">This name of VI to match to apply the SubVI change to (may include relative path).  Will be resolved during compilation to absolute path.</param>
        /// <param name="mutateAllVIs">Defines whether to mutate any VI (ignoring viFileName) .</param>
        /// <param name="oldTerminalName">The old terminal name or the new terminal, to target during SubVI configuration.</param>
        /// <param name="newTerminalName">The new terminal Name or the new terminal, to target during SubVI configuration.</param>
        /// <param name="newVIFileName">May optionally specify a new SubVI for which to relink to (may include relative path).  Null will not change the SubVI when performing the mutate operation.</param>
        /// <param name="versionMutationOccurred">The LabVIEW version in which the mutation occurred.</param>
        /// <param name="newTerminalDataType">IDataType to apply to terminals.  Null will maintain the same datatype as before the mutation.</param>
        public ConfigurableMethodCallTerminalMutationEntry(string viFileName, bool mutateAllVIs, string oldTerminalName, string newTerminalName, string newVIFileName, Version versionMutationOccurred, IDataType newTerminalDataType)
        {
            // The VI name may be empty only when every VI is mutated; both terminal names and the
            // version are always required.
            if ((string.IsNullOrEmpty(viFileName) && !mutateAllVIs) || string.IsNullOrEmpty(oldTerminalName) || string.IsNullOrEmpty(newTerminalName) || versionMutationOccurred == null)
            {
                // All four failures give the same message.
                throw new ArgumentException("invalid");
            }

            this.VIFileName = viFileName;
            this.MutateAllVIs = mutateAllVIs;
            this.OldTerminalName = oldTerminalName;
            this.NewTerminalName = newTerminalName;
            this.VersionMutationOccurred = versionMutationOccurred;
            // A null data type keeps the old one, and a null new VI file name keeps the old link.
            this.NewTerminalDataType = newTerminalDataType;
            this.NewVIFileName = newVIFileName;
        }

        /// <summary>
        /// This name of VI to match to apply the SubVI change to (may include relative path).
        /// </summary>
        public string VIFileName { get; private set; }

        /// <summary>
        /// Defines whether to mutate any VI (ignoring viFileName) .
        /// </summary>
        public bool MutateAllVIs { get; private set; }

        /// <summary>
        /// The old terminal name or the new terminal, to target during SubVI configuration.
        /// </summary>
        public string OldTerminalName { get; private set; }

        /// <summary>
        /// The new terminal Name or the new terminal, to target during SubVI configuration.
        /// </summary>
        public string NewTerminalName { get; private set; }

        /// <summary>
        /// May optionally specify a new SubVI for which to relink to (may include relative path).  Null will not change the SubVI when performing the mutate operation.
        /// </summary>
        public string NewVIFileName { get; private set; }

        /// <summary>
        /// The LabVIEW version in which the mutation occurred.
        /// </summary>
        public Version VersionMutationOccurred { get; private set; }

        /// <summary>
        /// IDataType to apply to terminals.  Null will maintain the same datatype as before the mutation.
        /// </summary>
        public IDataType NewTerminalDataType { get; private set; }
    }
}
