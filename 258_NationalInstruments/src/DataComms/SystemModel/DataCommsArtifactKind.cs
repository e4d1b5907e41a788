using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataComms.SystemModel
{
	/// <summary>
	/// Data Communications Tag Base Info Kind
	/// </summary>
	[ExportKind(typeof(TagBaseKind))]
	public class TagBaseKind : SharedResourceKind
	{
        /// <summary>
        /// Fully qualified name identifier of the kind.
        /// </summary>
        public new static readonly KindName Name = KindName.Get("Process.TagBase", "http://vendor.example/DataComms/SystemDesigner/SystemModel");
	}

    /// <summary>
    /// Data Communications Tag Owner Info Kind
    /// </summary>
    [ExportKind(typeof(TagOwnerKind))]
    public class TagOwnerKind : TagBaseKind
    {
        /// <summary>
        /// Fully qualified name identifier of the kind.
        /// </summary>
        public new static readonly KindName Name = KindName.Get("Process.TagOwner", "http://vendor.example/DataComms/SystemDesigner/SystemModel");
    }

    /// <summary>
    /// Data Communications Tag Proxy Info Kind
    /// </summary>
    [ExportKind(typeof(TagProxyKind))]
    public class TagProxyKind : TagBaseKind
    {
        /// <summary>
        /// Fully qualified name identifier of the kind.
        /// </summary>
        public new static readonly KindName Name = KindName.Get("Process.TagProxy", "http://vendor.example/DataComms/SystemDesigner/SystemModel");
    }
}
