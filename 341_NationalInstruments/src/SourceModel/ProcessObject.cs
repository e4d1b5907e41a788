using NationalInstruments.Core;
namespace NationalInstruments.SourceModel
{
    #region Process Kind
    /// <summary>
    /// Flavors of Process content
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ProcessKind),
        IsAbstract = true)]
    public class ProcessKind : Kind
    {
        #region Kind Member
        /// <summary>
        /// The name of the kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        #endregion
    }
    #endregion
    #region Port Kind
    /// <summary>
    /// Flavors of Port content
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PortKind),
        IsAbstract = true)]
    public class PortKind : Kind
    {
        #region Kind Member
        /// <summary>
        /// The name of the kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("Port",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        #endregion
    }
    #endregion
    #region Channel Kind
    /// <summary>
    /// Flavors of Channel content
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ChannelKind),
        IsAbstract = true)]
    public class ChannelKind : Kind
    {
        #region Kind Member
        /// <summary>
        /// The name of the kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        #endregion
    }
    #endregion
    #region UnknownKind
    /// <summary>
    /// Flavors of Unknown content
    /// </summary>
    [ExportKind(typeof(UnknownKind))]
    public class UnknownKind : Kind
    {
        #region Kind Member
        /// <summary>
        /// The name of the kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("Unknown",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        #endregion
    }
    #endregion
}
