using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Exports a CLR type supporting the <see cref="ICatalogItemDisplayInfo"/> interface to MEF and 
    /// causes it to be associated with a <see cref="Catalog"/> item. 
    /// User interfaces can use this information to display the item in palettes and help the user discover Catalog items.
    /// </summary>
    [Preserve(AllMembers=true)]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportSoftwareDisplayInfoAttribute : ExportDisplayInfoBaseAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportSoftwareDisplayInfoAttribute" /> class.
        /// </summary>
        [System.Obsolete("2016-06-29: If you have CatalogItems available, use [ExportSoftwareDisplayInfo(typeof(MyDisplayInfoType), typeof(MyCatalogItem)] instead.")]
        public ExportSoftwareDisplayInfoAttribute(Type displayInfoType, string catalogItemLocalName, string namespaceName, string modelDefinitionType)
            : base(displayInfoType, catalogItemLocalName, namespaceName)
        {
            ModelDefinitionTypeLocalName = modelDefinitionType;
            // The name-based constructor has no namespace argument, so the namespace is always
            // null here.
            ModelDefinitionTypeNamespace = null;
            // Weight is set to 0.5 in every constructor, matching ExportDisplayInfoAttribute. A
            // named Weight argument on the declaration still overrides it.
            Weight = .5;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportSoftwareDisplayInfoAttribute" /> class.
        /// </summary>
        public ExportSoftwareDisplayInfoAttribute(Type displayInfoType, Type catalogItemType, string modelDefinitionTypeLocalName)
            : this(displayInfoType, catalogItemType, modelDefinitionTypeLocalName, null)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportSoftwareDisplayInfoAttribute" /> class.
        /// </summary>
        public ExportSoftwareDisplayInfoAttribute(Type displayInfoType, Type catalogItemType, string modelDefinitionTypeLocalName, string modelDefinitionTypeNamespace)
            : base(displayInfoType, catalogItemType)
        {
            ModelDefinitionTypeLocalName = modelDefinitionTypeLocalName;
            ModelDefinitionTypeNamespace = modelDefinitionTypeNamespace;
            Weight = .5;
        }
        
        /// <summary> Gets whether the DisplayName resource must be specified. This property can be overridden by derived attribute types. </summary>
        protected override bool DisplayNameIsRequired
        {
            // Software display infos may leave out the DisplayName resource without producing an
            // error. Their tooltip and short name then fall back to a null or empty display name.
            get { return false; }
        }
    }
}
