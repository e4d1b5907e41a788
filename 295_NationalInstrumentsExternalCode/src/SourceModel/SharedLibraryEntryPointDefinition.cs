using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Enum representing Shared library calling convention
    /// </summary>
    public enum CallingConvention
    {
        /// <summary>
        /// Cdecl
        /// </summary>
        Cdecl,
        
        /// <summary>
        /// StdCall
        /// </summary>
        StdCall,
    }

    /// <summary>
    /// Enum representing Shared library error checking level
    /// </summary>
    public enum ErrorCheckingLevel
    {
        /// <summary>
        /// Default
        /// </summary>
        Default,
        
        /// <summary>
        /// Maximum
        /// </summary>
        Maximum,
        
        /// <summary>
        /// Disabled
        /// </summary>
        Disabled,
    }

    /// <summary>
    /// Enum representing choices for where a threaded callback should be called
    /// </summary>
    public enum ThreadingRestriction
    {
        /// <summary>
        /// Forces callback to be called on the user interface thread.
        /// </summary>
        UserInterfaceThread,
        
        /// <summary>
        /// Callback will be called in the calling thread.
        /// </summary>
        AnyThread
    }

    /// <summary>
    /// Enum representing debug setting on a Shared library
    /// </summary>
    public enum ExecutionSetting
    {
        /// <summary>
        /// Default execution setting
        /// </summary>
        Default,

        /// <summary>
        /// Test execution setting
        /// </summary>
        Test,
    }   
}
