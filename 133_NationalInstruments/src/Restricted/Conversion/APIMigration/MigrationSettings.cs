#region Using Directives

#endregion

using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// Defines the structure for a settings xml file used to describe the
    /// desired output for LabVIEW-based migration extensions.
    /// </summary>
    internal class MigrationSettings
    {
        /// <summary>
        /// Inclusive start year of versions that will be converted
        /// </summary>
        public int StartYear { get; set; }
        /// <summary>
        /// Inclusive end year of versions that will be converted
        /// </summary>
        public int EndYear { get; set; }
        /// <summary>
        /// Input from UI
        /// </summary>
        public string ClassicApiPathList { get; set; }
        /// <summary>
        /// The path to the Classic API directory.
        /// </summary>
        public LVPath ClassicApiPath { get; set; }
        /// <summary>
        /// Gets the mapping of version to Classic API directory.
        /// </summary>
        public Dictionary<int, LVPath> ClassicApiDirectories
        {
            // There is no setter; callers fill in this dictionary in place, and the keys are
            // version years.
            get { return _classicApiDirectories; }
        }
        /// <summary>
        /// Classic VI or Typedef to process for mapping file complete generation
        /// </summary>
        public string ClassicVICtlFileList { get; set; }
        /// <summary>
        /// The path to Next Generation API directory.
        /// </summary>
        public string NgApiPath { get; set; }
        /// <summary>
        /// Path to the messages folder
        /// </summary>
        public string OutputDirectory { get; set; }
        /// <summary>
        /// Mangle name for the component
        /// </summary>
        public bool MangleName { get; set; }
        /// <summary>
        /// Prefix prepended to folder and file names
        /// </summary>
        public string NamePrefix { get; set; }
        /// <summary>
        /// Name of the component the converted output should be placed in.
        /// </summary>
        public string ComponentName { get; set; }
        /// <summary>
        /// If true, performs a migration file mapping for a single Classic VI to Typedef or vice versa.
        /// </summary>
        public bool SingleVICtlMapping { get; set; }
        /// <summary>
        /// If true, performs a migration file mapping for a single Classic VI into a 1:All mapping for all versions of that VI.
        /// </summary>
        public bool VIVersionMapping { get; set; }
        /// <summary>
        /// If true, performs a migration on an entire version of the Classic API, ignoring existing mapping information for known files.
        /// </summary>
        public bool SingleVersionMapping { get; set; }
        /// <summary>
        /// The name used for the root directory in targets
        /// </summary>
        public string TargetName { get; set; }
        /// <summary>
        /// If true, a migration file is generated even if there are no mappings
        /// </summary>
        public bool AlwaysGenerateMigration { get; set; }
        /// <summary>
        /// If true, targets are specified for the error in/out terminal pair even if there are no mutations
        /// </summary>
        public bool SwapErrorTerminal { get; set; }

        /// <summary>
        /// A path to a file containing a list of passwords to use while loading LabVIEW files.
        /// </summary>
        public string PasswordFilePath { get; set; }

        /// <summary>
        /// Created with its field initializer, so ClassicApiDirectories is never null, though it
        /// may be empty.
        /// </summary>
        private Dictionary<int, LVPath> _classicApiDirectories = new Dictionary<int, LVPath>();
        /// <summary>
        /// If true, new terminal IDs are included in the terminal mappings of the migration files
        /// </summary>
        public bool IncludeNewTerminalIds { get; set; }
    }
}
