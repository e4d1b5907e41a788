using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Exports an <see cref="ISymbolFactory"/> that serves more than one XML namespace (it answers which through
    /// <see cref="ISymbolFactory.IsFactoryFor"/>); written new from its use on the dynamic property symbol registry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SymbolFactoryForMultipleXmlNamespacesAttribute : ExportAttribute
    {
        /// <summary>Exports the class as an <see cref="ISymbolFactory"/>.</summary>
        public SymbolFactoryForMultipleXmlNamespacesAttribute()
            : base(typeof(ISymbolFactory))
        {
        }
    }
}
