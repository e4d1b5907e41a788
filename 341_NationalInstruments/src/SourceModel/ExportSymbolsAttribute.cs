using System;
using System.ComponentModel.Composition;

using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Export attribute for <see cref="Symbol"/>.
    /// </summary>
    [MetadataAttribute]
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.VIDeveloper | StableApiTargets.ControlDeveloper, ConsumptionMechanism = StableApiConsumptionMechanism.ClassInstance)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportSymbolsAttribute : ExportAttribute, ISymbolsExportMetadata
    {
        /// <summary>
        /// Constructor which exports a <see cref="SymbolsExport"/> for the specified expanded namespace name.
        /// </summary>
        /// <param name="namespaceName">expanded namespace name</param>
        public ExportSymbolsAttribute(string namespaceName)
            : base(typeof(SymbolsExport))
        {
            // The namespace string is stored as given, without checking for null or format.
            NamespaceName = namespaceName;
        }

        /// <summary>
        /// expanded namespace name.
        /// </summary>
        public string NamespaceName
        {
            get;
        }
    }
}
