using System.Linq;


using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Diagram terminal of a .NET entry point. Its Category decides whether it carries the instance
    /// reference, the error cluster or a method parameter value, and that choice drives its data
    /// type and its slot on the connector pane.
    /// </summary>
    internal class DotNetEntryPointDiagramParameter : ExternalLibraryDiagramParameter
    {
        internal const string ElementName = "DotNetEntryPointDiagramParameter";

        /// <summary>
        /// PropertyItemModel for the Category property
        /// </summary>
        public static readonly PropertySymbol CategoryPropertySymbol = ExposeStaticProperty<DotNetEntryPointDiagramParameter>("Category",
                                                               obj => obj.Category,
                                                               (obj, value) => obj.Category = (DotNetInterfaceDiagramParameterCategory)value,
                                                               PropertySerializers.CreateEnumSerializer<DotNetInterfaceDiagramParameterCategory>(),
                                                               DotNetInterfaceDiagramParameterCategory.MethodParameter);

        /// <inheritdoc />
        public override XName XmlElementName { get {return XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");} }

        /// <inheritdoc />
        public override bool IsError
        {
            // Error and instance are exclusive categories; a terminal is at most one of them.
            get { return Category == DotNetInterfaceDiagramParameterCategory.ErrorParameter; }
        }

        /// <inheritdoc />
        public override bool IsInstance
        {
            get { return Category == DotNetInterfaceDiagramParameterCategory.InstanceParameter; }
        }

        /// <summary>
        /// Gets the category of the diagram parameter.
        /// </summary>
        /// <value>
        /// The category of the diagram parameter.
        /// </value>
        public DotNetInterfaceDiagramParameterCategory Category { get; private set; }

        /// <summary>
        /// Creates a DotNetEntryPointDiagramParameter with the given category.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <param name="category">The category of the diagram parameter.</param>
        /// <returns>
        /// The new DotNetEntryPointDiagramParameter created from the model dispatcher.
        /// </returns>
        static public DotNetEntryPointDiagramParameter Create(IElementCreateInfo elementCreateInfo, DotNetInterfaceDiagramParameterCategory category)
        {
            // Category is set before Initialize so anything Initialize triggers already sees the
            // right category.
            var parameter = new DotNetEntryPointDiagramParameter {Category = category};
            parameter.Initialize(elementCreateInfo);
            return parameter;
        }

        /// <summary>
        /// Creates a basic, uninitialized DotNetEntryPointDiagramParameter.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>
        /// The new DotNetEntryPointDiagramParameter created from the model dispatcher.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        static public DotNetEntryPointDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            // Used when parsing; Category stays at its default until the persisted Category
            // property is read, which defaults to MethodParameter.
            var parameter = new DotNetEntryPointDiagramParameter();
            parameter.Initialize(elementCreateInfo);
            return parameter;
        }

        /// <inheritdoc />
        protected override void FixUpDataType(Element newOwner)
        {
            // The data type is rederived from the category each time the terminal is re-owned, so
            // a stored type never outlives a move to another owner.
            if (IsError)
            {
                DataType = SolvaNia.Error;
            }
            else if (IsInstance)
            {
                // Instance terminals are owned directly by the entry point, so newOwner is cast to
                // it; any other owner for an instance terminal throws here.
                var entryPoint = (DotNetEntryPoint)newOwner;
                // Falls back to ValriTor.Unset when the entry point has no type model yet.
                DataType = entryPoint.EntryPointClassType;
            }
            else
            {
                // Method parameter terminals read the current Owner, not newOwner; if that owner
                // is not a .NET parameter the data type is left as it was.
                var entryParameter = Owner as DotNetEntryPointParameter;
                if (entryParameter != null)
                {
                    DataType = entryParameter.ParameterDataType.DiagramParameterType();
                }
            }
        }
    }
}
