/*
 * Represents one parameter of a shared library entry point, specializing the external library
 * parameter with shared library data types and diagram parameters. ParameterDataType and
 * DiagramParameters narrow the base members to the shared library types, and new diagram
 * parameters get the Regular category. A fresh parameter's default data type depends on
 * IsReturnParameter: void for a return value, numeric otherwise. Create(bool) sets
 * IsReturnParameter before Initialize runs.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public class SharedLibraryParameter : ExternalLibraryParameter
    {
        /// <summary>
        /// Value of the 'XmlElementName' XML element.
        /// </summary>
        private const string ElementName = "SharedLibraryParameter";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName);
            }
        }

        public new SharedLibraryParameterDataType ParameterDataType
        {
            get
            {
                // The cast throws InvalidCastException if the base holds some other
                // ParameterDataType subclass; a null base value comes back as null.
                return (SharedLibraryParameterDataType) base.ParameterDataType;
            }
            set
            {
                base.ParameterDataType = value;
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Wraps the base documentation, replacing its display name with the resource string
            // and its instance name with this parameter's Name as it is at this call.
            return new Documentation(base.CreateDocumentation())
            {
                Name = SharedLibraryDocument.SharedLibraryParameter_DocumentationName,
                InstanceName = Name
            };
        }

        /// <summary>
        /// OfType drops any base diagram parameter that is not a SharedLibraryDiagramParameter. The
        /// sequence is filtered again on each enumeration.
        /// </summary>
        public IEnumerable<SharedLibraryDiagramParameter> DiagramParameters => base.DiagramParameters.OfType<SharedLibraryDiagramParameter>();

        public SharedLibraryParameter(){}

        /// <summary>
        /// A model entry point used by xml serialization framework.
        /// </summary>
        /// <param name="elementCreateInfo"> Create information containing xml reader, subelement namespaces, and source model partition. </param>
        /// <returns> Returns an instance of this element type which was deserialized from the current XML document. </returns>
        [XmlParserFactoryMethodAttribute(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        public static SharedLibraryParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new SharedLibraryParameter();
            result.Initialize(elementCreateInfo);
            return result;
        }

        public static SharedLibraryParameter Create(bool isReturn)
        {
            SharedLibraryParameter result = new SharedLibraryParameter {IsReturnParameter = isReturn};
            result.Initialize(ElementCreateInfo.ForNew);
            return result;
        }

        /// <inheritdoc />
        protected override bool IsParameterSearchable
        {
            get
            {
                // Searchability follows whether the host's shared library document type is user
                // creatable, not any state of this parameter.
                return this.Host.IsSharedLibraryEditorEnabled();
            }
        }

        /// <inheritdoc />
        protected override bool ShouldParameterDataTypeToggleVisibility(ParameterDataType parameterDataType)
        {
            // Returns true only for a SharedLibraryParameterDataType in the Void or
            // InstanceDataPointer category. Another category, another ParameterDataType subclass
            // or null gives false.
            var dataType = parameterDataType as SharedLibraryParameterDataType;
            return dataType != null && (dataType.Category == ParameterDataTypeCategory.Void ||
                   dataType.Category == ParameterDataTypeCategory.InstanceDataPointer);
        }

        /// <inheritdoc />
        protected override ExternalLibraryDiagramParameter CreateDiagramParameter()
        {
            return SharedLibraryDiagramParameter.Create(SharedLibraryDiagramParameterCategory.Regular);
        }

        protected override ParameterDataType CreateDefaultParameterDataType()
        {
            // For example, Create(true) gets the Void default from the helper, and Create(false)
            // gets the Numeric default.
            return SharedLibraryParameterDataTypeHelper.CreateDefault(IsReturnParameter ? ParameterDataTypeCategory.Void : ParameterDataTypeCategory.Numeric);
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
                // Appends this namespace at VersionZero after the base entries.
                yield return new ParsableNamespaceVersionCompatibility(ExternalCodeNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
