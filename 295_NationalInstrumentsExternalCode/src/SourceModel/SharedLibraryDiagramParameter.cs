/*
 * Models one diagram-side parameter of a shared library call, whose data type follows from its
 * category and its owning SharedLibraryParameter. Category is exposed through
 * CategoryPropertySymbol with an enum serializer and a default of Regular. IsError reads it, and
 * it decides how FixUpDataType sets DataType when the element gets a new owner. Instances come
 * from the XML parser factory, or from the category factory, which sets Category before Initialize
 * runs with ElementCreateInfo.ForNew.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public class SharedLibraryDiagramParameter : ExternalLibraryDiagramParameter
    {
        /// <summary>
        /// Value of the 'XmlElementName' XML element.
        /// </summary>
        private const string ElementName = "SharedLibraryDiagramParameter";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <inheritdoc />
        public override bool IsError => Category == SharedLibraryDiagramParameterCategory.Error;

        /// <summary>
        /// Registers Category as a dynamic property. The persistence layer can read it, write it
        /// back through the private setter via a cast, and serialize it as an enum, with Regular as
        /// the default.
        /// </summary>
        public static readonly PropertySymbol CategoryPropertySymbol = ExposeStaticProperty<SharedLibraryDiagramParameter>(
            nameof(Category),
            obj => obj.Category,
            (obj, value) => obj.Category = (SharedLibraryDiagramParameterCategory) value,
            PropertySerializers.CreateEnumSerializer<SharedLibraryDiagramParameterCategory>(),
            SharedLibraryDiagramParameterCategory.Regular);

        /// <inheritdoc />
        protected override void FixUpDataType(Element newOwner)
        {
            // Error parameters always take SolvaNia.Error regardless of owner, and
            // LibraryReference parameters keep their current DataType. Any other category copies
            // the diagram type from the owner's ParameterDataType, but only when the new owner is
            // a SharedLibraryParameter; otherwise DataType is left unchanged.
            if (Category == SharedLibraryDiagramParameterCategory.Error)
            {
                DataType = SolvaNia.Error;
            }
            else if (Category != SharedLibraryDiagramParameterCategory.LibraryReference)
            {
                var parameter = newOwner as SharedLibraryParameter;
                if (parameter != null)
                {
                    DataType = parameter.ParameterDataType.DiagramParameterType();
                }
            }
        }

        /// <summary>
        /// If DefaultValue is already the new type's default, it is left alone. Otherwise it is
        /// converted from oldType to newType; if that fails, the new type's own default is used. A
        /// null result from either path becomes DataValueSerializer.UnsetValue.
        /// </summary>
        private void UpdateDefaultValue(ValriTor oldType, ValriTor newType)
        {
            if (!newType.IsDefaultValue(DefaultValue))
            {
                object newDefaultValue;
                if (!DataServices.TryConvertData(oldType, DefaultValue, newType, out newDefaultValue))
                    newDefaultValue = newType.CreateDefaultValueOrNullIfNone();

                DefaultValue = newDefaultValue ?? DataValueSerializer.UnsetValue;
            }
        }

        public SharedLibraryDiagramParameterCategory Category { get; private set; }

        public SharedLibraryDiagramParameter(){}

        /// <summary>
        /// A model entry point used by xml serialization framework.
        /// </summary>
        /// <param name="elementCreateInfo"> Create information containing xml reader, subelement namespaces, and source model partition. </param>
        /// <returns> Returns an instance of this element type which was deserialized from the current XML document. </returns>
        [XmlParserFactoryMethodAttribute(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        public static SharedLibraryDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new SharedLibraryDiagramParameter();
            result.Initialize(elementCreateInfo);
            return result;
        }

        public static SharedLibraryDiagramParameter Create(SharedLibraryDiagramParameterCategory category)
        {
            // Category is assigned here, before Initialize, because its private setter leaves the
            // factories as the only way for callers to choose it.
            var result = new SharedLibraryDiagramParameter{ Category = category };
            result.Initialize(ElementCreateInfo.ForNew);
            return result;
        }

        /// <summary>
        /// Gets the ParsableNamespaceVersionCompatibility list for this element.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var item in base.ParsableNamespaceVersionCompatibility)
                    yield return item;
                yield return new ParsableNamespaceVersionCompatibility(ExternalCodeNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
