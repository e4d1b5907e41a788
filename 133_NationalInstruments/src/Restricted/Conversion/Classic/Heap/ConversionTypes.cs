using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Different places the InstrumentUseCore can be replaced with something of a different type.
    /// </summary>
    internal enum InstrumentUseCoreConversionStrategy
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered by position from 0 to 5.
        /// ConversionTypeConversion is 0, so an unset strategy reads as this member rather than as
        /// a separate empty state.
        /// </summary>
        ConversionTypeConversion,
        BuiltInFunctionConversion,
        InlineVIConversion,
        ToXNameNodeConversion,
        StandardMethodCall,
        /// <summary>
        /// PlaceholderConversion is last at 5. Inserting a member above it shifts every later
        /// number, which matters anywhere these values are stored or compared as integers.
        /// </summary>
        PlaceholderConversion
    }

    /// <summary>
    /// Reasons why the VI of a connection is missing.
    /// </summary>
    internal enum MissingVIReason
    {
        /// <summary>
        /// There was no problem with the connection to the associated VI.
        /// </summary>
        None,

        /// <summary>
        /// The connection used to resolve to a VI, but this is no longer possible.
        /// </summary>
        CannotResolvePath,

        /// <summary>
        /// The connection resolves to a LabVIEW file.
        /// </summary>
        LabVIEWFile,

        /// <summary>
        /// The connection resolved to a file that wasn't found due to its private property.
        /// </summary>
        PrivateFile,

        /// <summary>
        /// The connection resolved to a file that wasn't found, as indicated by mapping.
        /// </summary>
        RemovedFile,

        /// <summary>
        /// The connection resolved to a file that wasn't found, as indicated by the file type map.
        /// </summary>
        RemovedExpressNode,

        /// <summary>
        /// The connection specifies a path relative to a standalone file.
        /// </summary>
        SubVIOfStandaloneFile,

        /// <summary>
        /// The connection specifies a channel endpoint of a standalone file.
        /// </summary>
        ChannelEndpointOfStandaloneFile
    }

    /// <summary>
    /// Contains Marks into the Heap for knowing
    /// what index is used to determine what page
    /// the attribute belongs to. 
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#259")]
    internal enum PageInfoTags
    {
        /// <summary>
        /// Represents the "Flags" tag
        /// </summary>
        Flags,

        /// <summary>
        /// Represents the "Caption" tag 
        /// </summary>
        Caption,

        /// <summary>
        /// Represents the "ForegroundColor" tag 
        /// </summary>
        ForegroundColor,

        /// <summary>
        /// Represents the "BackgroudColor" tag 
        /// </summary>
        BackgroundColor,
    }
}
