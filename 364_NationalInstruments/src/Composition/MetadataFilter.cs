using System.Collections.Generic;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Changes the metadata of an export in place before it is handed out.
    /// </summary>
    public delegate void MetadataFilter(IDictionary<string, object> metadata);
}
