using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// This is the metadata view interface for the BaseMetadataAttribute. It defines
    /// the accessors for the shared properties the BaseMetadataAttribute. Any
    /// metadata attribute used in the SourceModel wizard should export this interface.
    /// </summary>
    public interface IBaseExportMetadataAttributeMetadataView
    {
        /// <summary>
        /// Gets the keys in the collection of shared content metadata.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        IEnumerable<IEnumerable<string>> Keys { get; }

        /// <summary>
        /// Gets the types in the collection of shared content metadata.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        IEnumerable<IEnumerable<Type>> Types { get; }
    
        /// <summary>
        /// Gets the values in the collection of shared content metadata.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        IEnumerable<IEnumerable<string>> SerializedValues { get; }

        /// <summary>
        /// Gets error messages for any portion of the metadata attribute that failed during processing.
        /// </summary>
        [System.ComponentModel.DefaultValue(new string[] { })]
        IEnumerable<string> MetadataErrorMessages { get; }
    }
}
