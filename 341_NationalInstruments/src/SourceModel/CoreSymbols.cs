using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>Exports are registered in <see cref="SystemModelCoreNamespaceSchema"/></summary>
    [ExportSymbols(SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
    public sealed class CoreSymbols : SymbolsExport
    {
        /// <summary>
        /// ProcessFactory's stored identity is this namespace plus "Process.ProcessFactory". It is
        /// built with AsSealed and without a serializer, unlike the build settings symbols.
        /// </summary>
        static readonly XNamespace XmlNamespace = SystemModelCoreNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The current process factory for server based compilations.
        /// </summary>
        public static readonly DynamicPropertySymbol<IProcessFactory> ProcessFactory = DynamicPropertySymbol.CreateBuilder<IProcessFactory>("Process.ProcessFactory", XmlNamespace).AsSealed().ToSymbol();
    }

    /// <summary>
    /// Used to export <see cref="ISystemDiagramService"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Foundation.PreserveAttribute(AllMembers = true)]
    [MetadataAttribute]
    public class SystemDiagramServiceAttribute : ExportAttribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="SystemDiagramServiceAttribute"/>.
        /// </summary>
        public SystemDiagramServiceAttribute(ServiceStart start)
            : base(typeof(ISystemDiagramService))
        {
            // Start is set only from the constructor argument. The DefaultValue of PaletteCreate
            // on the property describes the default for export metadata and is not applied here.
            Start = start;
        }

        /// <summary>
        /// When a service must be started.
        /// </summary>
        [DefaultValue(typeof(ServiceStart), "PaletteCreate")]
        public ServiceStart Start { get; private set; }
    }
}
