using System.Collections.Generic;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Changes the metadata of an export before it is handed out.
    /// </summary>
    public delegate IDictionary<string, object> MetadataFilter(IDictionary<string, object> metadata);
}
