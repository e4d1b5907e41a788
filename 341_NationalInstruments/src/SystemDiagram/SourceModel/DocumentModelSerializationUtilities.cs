/*
 * Builds system diagram elements while XML is parsed. CreateContent reads the current XML element
 * and only acts when it has no ProcessId attribute. Software and FPGA bitfile kinds go through
 * HandleSoftwareContent, which finds catalog metadata by model definition type and either builds
 * on a project envoy or creates fresh content with a default name. Every other kind is created
 * from its XName. The reader then skips the element, and the content is wrapped in an element by
 * its hardware content service. ContentCreateHelper registers a post-parse fixup that runs after
 * the serializer's parse-complete fixup and gives contents owned by the root diagram a
 * LayoutManager.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Utility methods used for parsing (fixup) for the system hardware content.
    /// </summary>
    public static class DocumentModelSerializationUtilities
    {
        /// <summary>Fixup registrar name</summary>
        public const string PostParseFixupName = "NationalInstruments.Restricted.SystemDesigner.SystemDiagram.DocumentModel.SystemDocumentContentStandardParseCompleteFixup";

        #region Parsing/Element Creation

        /// <summary>
        /// Create the Content
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="NationalInstruments.SourceModel.IElementCreateInfo"/></param>
        /// <returns> Returns newly created Content</returns>
        [XmlParserFactoryMethod("ProcessFromCatalog", SystemDiagramDefinition.SystemDiagramXmlNamespace)]
        public static Element CreateContent(IElementCreateInfo elementCreateInfo)
        {
            var elementCreateInfoTarget = elementCreateInfo;
            var xmlReader = elementCreateInfoTarget.XmlReader;

            var activeProjectProvider = elementCreateInfoTarget.Host.GetSharedExportedValue<IActiveProjectProvider>();
            var facade = elementCreateInfoTarget.NewOwner.FindSystemModelFacade<IFacade>();

            // Elements that carry a ProcessId get no new content here: the method returns null and
            // does not advance the reader.
            if (string.IsNullOrEmpty(ParseProcessId(xmlReader)))
            {
                ISystemModelContent systemModelContent = null;
                XName xName = XName.Get(xmlReader.GetAttribute("XName"));
                // This is a substring test on the local name, so any XName that contains the
                // software process text or "Process.FpgaBitfile" takes the software path.
                if (xName.LocalName.Contains(SystemDiagramConstants.ProcessSoftware) || xName.LocalName.Contains("Process.FpgaBitfile"))
                {
                    systemModelContent = HandleSoftwareContent(elementCreateInfo, activeProjectProvider, facade);
                }
                else
                {
                    //For non Software, create the content by instantiation for XName
                    systemModelContent = facade.Instantiate(xName);
                }

                // Skip moves the reader past the whole element, children included, so the content
                // is built from the element's attributes alone and parsing resumes at the next
                // sibling.
                xmlReader.Skip();

                return CreateElementFromModelContent(systemModelContent, elementCreateInfoTarget.Host);
            }

            return null;
        }

        private static IProcess HandleSoftwareContent(IElementCreateInfo elementCreateInfo, IActiveProjectProvider activeProjectProvider, IFacade facade)
        {
            // The overriding model definition type takes precedence; the plain attribute is read
            // only when the overriding one is absent or empty.
            var modelDefnKC = elementCreateInfo.XmlReader.GetAttribute(Envoy.OverridingModelDefinitionTypePropertySymbol.Name);
            if (string.IsNullOrEmpty(modelDefnKC))
            {
                modelDefnKC = elementCreateInfo.XmlReader.GetAttribute(Envoy.ModelDefinitionTypePropertySymbol.Name);
            }

            //find the catalog item by model definition type
            var result = facade.Catalog.GetMetadata(facade.Curator.GetKind<SoftwareKind>().ToEnumerable()).FirstOrDefault(m =>
            {
                // Catalog entries of the software kind that have no software metadata are passed
                // over, and the first entry whose model definition type equals the attribute value
                // is taken.
                var softwareMetadata = SystemModel.SoftwareMetadata.GetFrom(m.Value);
                return  softwareMetadata != null && softwareMetadata.ModelDefinitionType == modelDefnKC;
            });
            // If nothing matches, FirstOrDefault yields a default pair, so both key and value are
            // null; the assert below only reports that case.
            var catalogItemName = result.Key;
            var metadata = result.Value;

            Log.AssertIsNotNull(4237858433, metadata, "There should be a file-backed item for " + modelDefnKC);

            IProcess processContent;
            // Without a project data item identifier, the else branch below creates new content
            // with the project's default file name.
            var pdi = elementCreateInfo.XmlReader.GetAttribute("ProjectDataItemIdentifier");
            if (!string.IsNullOrEmpty(pdi))
            {
                var contentId = ContentId.Parse(pdi);
                Content refKst = null;
                // TryGetValue leaves refKst null when the id is not in the active project's
                // identifier dictionary, which leads into the fresh-instance branch below.
                activeProjectProvider.ActiveProject.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out refKst);

                var envoy = refKst as Envoy;
                // An unknown id, or a match that is not an Envoy, is treated like a missing
                // identifier: new content named with the project's default file name for the model
                // definition type.
                if (envoy == null)
                {
                    processContent = facade.Instantiate(metadata.Kind.Name.InnerName);
                    new AliasNameSetter(processContent).RenameWithoutRefactor(activeProjectProvider.ActiveProject.GetDefaultFileName(modelDefnKC));
                    return processContent;
                }

                // If the code content is within a project but not in root or it is already associated with content, create the source file reference / duplicate file envoy.
                if (envoy.Target != null && !envoy.Target.Envoy.IsNullTargetOrUnderNullTarget() || facade.GetAssociatedContent(envoy) != null)
                {
                    if (envoy.IsSourceFileReference())
                    {
                        envoy = activeProjectProvider.ActiveProject.GetNullTarget().Envoy.AddDuplicateFileReference(envoy.GetReferencedFileService());
                    }
                    else if (envoy.IsEmbeddedDefinitionReferenceEnvoy())
                    {
                        envoy = activeProjectProvider.ActiveProject.GetNullTarget().Envoy.AddEmbeddedDefinitionReference(envoy);
                    }
                }

                // The envoy is either the one found or the reference just added, and it is
                // combined with the kind and catalog item name from the metadata lookup.
                processContent = facade.CreateSoftwareProcess(envoy, null, metadata.Kind, catalogItemName);
            }
            else
            {
                processContent = facade.Instantiate(metadata.Kind.Name.InnerName);
                var aliasNameSetter = new AliasNameSetter(processContent);
                aliasNameSetter.RenameWithoutRefactor(activeProjectProvider.ActiveProject.GetDefaultFileName(modelDefnKC));
            }

            return processContent;
        }

        /// <summary>Create content helper method</summary>
        public static void ContentCreateHelper(IElementCreateInfo elementCreateInfo, ISystemDocumentContent content)
        {
            var elementForSerializationFix = content as Element;
            // The fixup is registered only during parsing and only for contents that are Elements;
            // content created any other way gets no layout manager from here.
            if (elementForSerializationFix != null && elementCreateInfo.ForParse)
            {
                elementCreateInfo.FixupRegistrar.RegisterPostParseFixup(
                    elementForSerializationFix,
                    (e, s) => PostParseFixup(content, e),
                    DocumentModelSerializationUtilities.PostParseFixupName);
                // This ordering makes the fixup run after the one named
                // "SystemModelContentSerializerParseCompleteFixup".
                elementCreateInfo.FixupRegistrar.AddPostParseFixupOrder(
                    "SystemModelContentSerializerParseCompleteFixup",
                    DocumentModelSerializationUtilities.PostParseFixupName);
            }
        }

        /// <summary>Post parse fixup</summary>
        private static void PostParseFixup(ISystemDocumentContent content, Element element)
        {
            // Only contents owned directly by a RootDiagram get a layout manager; nested contents
            // are left unchanged.
            if (element.Owner is RootDiagram)
            {
                var systemDiagramContent = content as ISystemDiagramContent;
                if (systemDiagramContent != null)
                {
                    systemDiagramContent.LayoutManager = new LayoutManager(systemDiagramContent);
                }
            }
        }

        private static string ParseProcessId(XmlReader reader)
        {
            return reader.GetAttribute("ProcessId");
        }

        /// <summary>
        /// Creates a System Diagram element (part element or container element) from a System Model content object.
        /// </summary>
        /// <param name="modelContent">System Model content</param>
        /// <param name="host"><see cref="NationalInstruments.Composition.ICompositionHost"/></param>
        /// <returns>A System Diagram element</returns>
        public static Element CreateElementFromModelContent(ISystemModelContent modelContent, ICompositionHost host)
        {
            // The as cast yields null when the service returns something that is not an Element.
            var element = modelContent.GetSystemHardwareContentService().CreateContent(modelContent) as Element;

            return element;
        }

        #endregion Parsing/Element Creation
    }
}
