using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.ExternalCode.SystemModel
{
    /// <summary>
    /// Represents exported DotNetInterface item in the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(DotNetInterfaceCatalogItem), 
    AccessModifier = CatalogAccessModifier.Ingress)]
    [WithSoftwareMetadata("DotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler", "DotNetInterface.dni", false)]
    internal class DotNetInterfaceCatalogItem : ICatalogItemExport<DotNetInterfaceKind>
    {
        /// <summary>
        /// Name of catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        /// <summary>
        /// As a const, this is already set when the static Name field above is initialized. It also
        /// names the catalog item in Build, so changing it changes both.
        /// </summary>
        public const string LocalName = "Process.DllDotNetInterface";

        /// <summary>
        /// Builds a catalog item for .NET interface definition processes.
        /// </summary>
        /// <param name="builder">The <see cref="ICatalogItemBuilder"/> with which to build the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The builder is cast to ICatalogBuilderHelper here and to IPropertyValueSetter below,
            // so it must implement both or these casts throw InvalidCastException.
            ICatalogTree tree = ((ICatalogBuilderHelper)builder).CreateCatalogItem(LocalName);
            // The root process takes the tree's name, so both carry the same name.
            IProcess process = ((ICatalogBuilderHelper)builder).CreateRootProcess<DotNetInterfaceKind>(tree, tree.Name);
            ((IPropertyValueSetter)builder).SetValue(process, Symbols.DocumentType, DotNetInterfaceDefinition.ModelDefinitionTypeKeyword);
        }
    }
}
