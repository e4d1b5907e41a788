/*
 * Holds the C Library content of a component configuration: a persisted, lazily created collection
 * of CLibraryEntryPoint children, parsed from and named by the CLibraryContent XML element.
 * CLibraryBatchRule calls AddCLibraryEntryPoint and RemoveCLibraryEntryPoint as VIs are exported,
 * unexported or removed. Both methods identify an entry by the VI's qualified name, made relative
 * to this configuration's parent scope.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.SourceModel
{
    internal class CLibraryComponentSubtypeProperties : BuildableComponentSubtypeProperties, IProvideComponentProperties
    {
        private OwnerComponentCollection _components;
        private const string XmlElementNameString = "CLibraryContent";

        public bool IsPersisted => true;

        public override XName XmlElementName => XName.Get(XmlElementNameString, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        [XmlParserFactoryMethod(XmlElementNameString, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static CLibraryComponentSubtypeProperties Create(IElementCreateInfo createInfo)
        {
            var componentSubtypeProperties = new CLibraryComponentSubtypeProperties();
            componentSubtypeProperties.Initialize(createInfo);
            return componentSubtypeProperties;
        }

        internal void AddCLibraryEntryPoint(ComponentItemProperties properties)
        {
            // The function name is the VI's last name segment without its extension, so an item
            // named "Compute.vi" yields the function "Compute".
            var libraryPath = LongPath.GetFileNameWithoutExtension(properties.AssociatedEnvoyInformation.Name.Last);
            var entryPointComponent = CLibraryEntryPoint.CreateCLibraryEntryPoint(ElementCreateInfo.ForNew);
            entryPointComponent.FunctionName = libraryPath;
            AddComponent(entryPointComponent);
            entryPointComponent.Target = MakeRelativeDependencyName(properties);
        }

        internal void RemoveCLibraryEntryPoint(ComponentItemProperties properties)
        {
            QualifiedName relativeName = MakeRelativeDependencyName(properties);
            // Only the first entry whose target matches is removed, so any duplicates for the same
            // VI stay in place.
            var toRemove = Components.OfType<CLibraryEntryPoint>().FirstOrDefault(x => x.Target == relativeName);
            RemoveComponent(toRemove);
        }

        private QualifiedName MakeRelativeDependencyName(ComponentItemProperties properties)
        {
            // Both names are absolute and the result is relative to the parent scope of the envoy
            // referencing this configuration, so add and remove compute the same name for the same
            // VI.
            QualifiedName scopeName = ElementServices.ReferencingEnvoy.ParentScope.MakeAbsoluteQualifiedName();
            QualifiedName targetName = properties.AssociatedEnvoyInformation.MakeAbsoluteQualifiedName();
            return QualifiedName.MakeRelativeQualifiedName(scopeName, targetName);
        }
    }
}
