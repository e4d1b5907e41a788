using System;
using System.Linq;
using System.ComponentModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The interface is implemented the application plugin provided by the user when having one more RCX files.
    /// It serves as the convention by which the UdrGenerator shall gather information from the application plugin.
    /// <seealso cref="UdrGenerator"/>
    /// </summary>
    public interface IRcxProviderInfo
    {
        /// <summary>
        /// A namespace for the UDRs defined by the application plugin can be specified through this property
        /// </summary>
        [DefaultValue("")]
        String UdrNamespace { get; }
        /// <summary>
        /// When more than one application plugin uses the UdrGenerator, only one of them can be marked as Primary. If no
        /// plugin has been marked as primary, then the one that is the first one targeting. In the event that more than one
        /// assembly claims to be primary, program execution will throw an exception.
        /// </summary>
        [DefaultValue(false)]
        Boolean IsPrimary { get; }
    }
}
