using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    /// <summary>
    /// Defines the <see cref="SourceKind"/> for ScopeDesktop.
    /// </summary>
    [ExportKind(typeof(ScopeDesktopKind))]
    public class ScopeDesktopKind : ConnectorPortKind
    {
        /// <summary>
        /// The unique name for this kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Scope.ScopeDesktop", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeDesktopKind"/> class.
        /// </summary>
        public ScopeDesktopKind()
        {
        }
    }
}
