using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Exports a CLR type supporting the <see cref="ICatalogItemDisplayInfo"/> interface to MEF and causes it to be associated with a <see cref="Catalog"/> item.
    /// User interfaces can use this information to display the item in palettes and help the user discover Catalog items.
    /// </summary>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportDisplayInfoAttribute : ExportDisplayInfoBaseAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDisplayInfoAttribute"/> class.
        /// </summary>
        [System.Obsolete("2016-06-29: If you have CatalogItems available, use [ExportDisplayInfo(typeof(MyDisplayInfoType), typeof(MyCatalogItem)] instead.")]
        public ExportDisplayInfoAttribute(Type displayInfoType, string localName, string namespaceName)
            : base(displayInfoType, localName, namespaceName)
        {
            // Defaults are applied after the base constructor has run, so a named Weight or icon
            // path on the attribute still overrides them.
            SetDefaultValues();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDisplayInfoAttribute"/> class.
        /// </summary>
        public ExportDisplayInfoAttribute(Type displayInfoType, Type catalogItemType)
            : base(displayInfoType, catalogItemType)
        {
            // Same defaults as the name-based constructor, so both forms of the declaration behave
            // alike.
            SetDefaultValues();
        }

        /// <summary>
        /// Icon paths start as empty strings rather than null, so every path is set even when the
        /// declaration names none. Weight defaults to 0.5 and stays there unless the declaration
        /// sets Weight.
        /// </summary>
        private void SetDefaultValues()
        {
            IconViewIconPath = string.Empty;
            PartsViewIconPath = string.Empty;
            LargeIconPath = string.Empty;
            PaletteIconPath = string.Empty;
            SmallIconPath = string.Empty;
            Weight = 0.5;
        }
    }
}
