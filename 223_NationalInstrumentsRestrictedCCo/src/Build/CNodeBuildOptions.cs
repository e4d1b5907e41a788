using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// CNode build options
    /// </summary>
    public sealed class CNodeBuildOptions : CBuildOptions
    {
        /// <summary>
        /// Default options
        /// </summary>
        [ServiceConstructor]
        public CNodeBuildOptions()
            : base(PlatformTarget.Win64, DebuggingLevel.Extended)
        {
        }

        /// <summary>
        /// Specify the target taget platform
        /// </summary>
        public CNodeBuildOptions(PlatformTarget targetPlatform)
            : base(targetPlatform, DebuggingLevel.Extended)
        {
        }

        /// <summary>
        /// Specify the target taget platform and the debug level
        /// </summary>
        public CNodeBuildOptions(PlatformTarget targetPlatform, DebuggingLevel debugLevel)
            : base(targetPlatform, debugLevel)
        {
        }

        /// <inheritdoc />
        public override string HelperLibraryPath
        {
            // Read from PlatformSpecificOptions on every access rather than stored by any
            // constructor.
            get { return PlatformSpecificOptions.CNodeHelperLibraryPath; }
        }
    }
}
