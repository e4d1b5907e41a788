/*
 * Builds and reads back XML merge scripts that place project software onto the system diagram.
 * GetSoftwareMergeScriptData emits a CreateSoftwareContentOnRootDiagram element carrying the
 * envoy's model definition types, identifier and bounds. When that element is parsed,
 * CreateSoftwareContentOnRootDiagram finds the first software catalog entry with the matching
 * type, records a SoftwarePaletteMergeScriptEnvoyCreation tag on the active composite transaction
 * and instantiates the entry. GetEnvoyIdentifierForMergeScriptBasedSoftwareContent later claims
 * the first unconsumed tag of the same type to recover the envoy identifier, marking it consumed
 * so no tag is handed out twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    static class SoftwareMergeScriptUtilities
    {
        /// <summary>
        /// Callback for instantiating software from a merge script onto the root diagram.
        /// </summary>
        /// <param name="elementCreateInfo">Contains metadata about how the element should be created.</param>
        /// <returns>The newly created element, or null</returns>
        [XmlParserFactoryMethod("CreateSoftwareContentOnRootDiagram", "http://www.ni.com/Builders/SystemDesigner/EnvoyManagement")]
        internal static Element CreateSoftwareContentOnRootDiagram(IElementCreateInfo elementCreateInfo)
        {
            // The facade of the active project's system diagram supplies both the catalog searched
            // below and the transaction manager that holds the tag.
            IFacade systemFacade = EnvoyManagementUtilities.FindSystemDiagramFacade(
                        elementCreateInfo.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject);
            // The overriding type wins over the plain type when present, so the catalog search
            // uses the more specific type.
            string modelDefinitionType = GetModelDefinitionType(elementCreateInfo);
            Tuple<XName, CatalogMetadata> xNameAndCatalogMetadataTuple = FindFirstCatalogMetadataForModelDefinitionType(systemFacade, (BindingKeyword)modelDefinitionType);
            if (xNameAndCatalogMetadataTuple == null)
            {
                // A missing catalog entry is an error, unlike a missing identifier below, which
                // only yields null.
                throw new InvalidOperationException(String.Format("no catalog metadata for {0} found", modelDefinitionType));
            }

            XName catalogPath = xNameAndCatalogMetadataTuple.Item1;
            CatalogMetadata catalogMetadata = xNameAndCatalogMetadataTuple.Item2;
            string envoyIdentifier = elementCreateInfo.XmlReader.GetAttribute("ProjectDataItemIdentifier");
            // Without a ProjectDataItemIdentifier attribute nothing is instantiated and null is
            // returned.
            if (!String.IsNullOrEmpty(envoyIdentifier) && catalogMetadata != null)
            {
                ContentId projectDataItemId = ContentId.Parse(envoyIdentifier);
                // Only build the transaction tag if we aren't restoring from some other transaction.
                if (systemFacade.TransactionManager?.ActiveCompositeTransaction != null)
                {
                    // The tag is added before Instantiate, so it is already on the transaction
                    // when GetEnvoyIdentifierForMergeScriptBasedSoftwareContent looks for an
                    // unconsumed tag of this type.
                    LooseSoftwareEnvoyService.AddSoftwarePaletteMergeScriptTransactionTag(systemFacade.TransactionManager, projectDataItemId, (BindingKeyword)modelDefinitionType);
                }

                var process = systemFacade.Instantiate(catalogPath);
                // Only the first content service is used; when none is registered the
                // null-conditional below returns null.
                ISystemHardwareContentService systemHardwareContentService = process.QueryService<ISystemHardwareContentService>().FirstOrDefault();
                // Note: The content service can return null
                // It's null when we don't provide content for the MocContent that we get from instantiation
                return systemHardwareContentService?.CreateContent((ISystemModelContent)process) as Element;
            }

            return null;
        }

        private static string GetModelDefinitionType(IElementCreateInfo elementCreateInfo)
        {
            // Returns null when neither attribute is present; an empty overriding attribute also
            // falls back to the plain type.
            string modelDefinitionType = elementCreateInfo.XmlReader.GetAttribute(Envoy.OverridingModelDefinitionTypePropertySymbol.Name);
            if (string.IsNullOrEmpty(modelDefinitionType))
            {
                modelDefinitionType = elementCreateInfo.XmlReader.GetAttribute(Envoy.ModelDefinitionTypePropertySymbol.Name);
            }

            return modelDefinitionType;
        }

        internal static void AddSoftwareEnvoyToMergeScript(ISystemModelContent contentMerged, MergeScriptApi api, IEnvoyFacadeHelper envoyFacadeHelper)
        {
            // Content with no associated envoy adds nothing to the merge script.
            Envoy envoy = envoyFacadeHelper.GetAssociatedEnvoy(contentMerged);
            if (envoy == null)
            {
                return;
            }

            // The path walks from the merged content up to its owning project, then down to the
            // project's child target whose Name is NullTarget, so the envoy lands under that
            // target.
            Project project = Project.GetProject((Element)contentMerged);
            Content nullTarget = project.GetNullTarget() as Content;
            List<DPathStep> dpathSteps = new List<DPathStep>();
            DPathStep projectStep = new DPathStep()
            {
                Axis = DPathStepAxis.Ancestor, // the project owns the merged content
                IsStrongType = true,
                TypeName = PlatformSupport.PlatformGetTypeInfo(project.GetType()).Name
            };
            dpathSteps.Add(projectStep);
            DPathStep nullTargetStep = new DPathStep()
            {
                Axis = DPathStepAxis.Child, // the project's target named below
                IsStrongType = true,
                TypeName = PlatformSupport.PlatformGetTypeInfo(nullTarget.GetType()).Name
            };
            DPathPredicate namePredicate = new DPathPredicate()
            {
                PropertyName = "Name",
                TestValue = "NullTarget"
            };
            nullTargetStep.Predicates.Add(namePredicate);
            dpathSteps.Add(nullTargetStep);
            DPath dPath = new DPath(false, dpathSteps);
            // The DPath is serialized to a string, which the merge script uses to locate where the
            // envoy is added.
            api.AddElement(envoy, dPath.ToString());
        }

        internal static IEnumerable<MergeScriptData> GetSoftwareMergeScriptData(Envoy associatedEnvoy, string clipboardDataFormat, string paletteIdentifier)
        {
            // Yields at most one item; because this is an iterator, the checks run only when the
            // result is enumerated. Envoys owned by a component or typedef, distributions and
            // files outside the project produce no script.
            if (associatedEnvoy.GetProjectItemInfo() != null &&
                !IsComponentOwnedEnvoy(associatedEnvoy) &&
                !IsTypedefOwnedEnvoy(associatedEnvoy) &&
                !IsDistributionEnvoy(associatedEnvoy) &&
                !IsLooseFileLocatedOutsideProject(associatedEnvoy))
            {
                // Bounds are "0 0 width height", using the parts-view facade size, so the content
                // is placed at the origin with that fixed size.
                string bounds = "0 0 " + $"{SystemHardwareConstants.PartsViewFacadeWidth} {SystemHardwareConstants.PartsViewFacadeHeight}";
                // The element name and namespace match the XmlParserFactoryMethod attribute above,
                // and the attribute names match those read by GetModelDefinitionType and
                // CreateSoftwareContentOnRootDiagram.
                XElement mergeScript = new XElement(
                    XName.Get("MergeScript", "http://www.ni.com/PlatformFramework"),
                    new XElement(XName.Get("MergeItem", "http://www.ni.com/PlatformFramework"),
                        new XElement(XName.Get("CreateSoftwareContentOnRootDiagram", "http://www.ni.com/Builders/SystemDesigner/EnvoyManagement"), new XAttribute("ModelDefinitionType", associatedEnvoy.ModelDefinitionType.ToString()),
                        new XAttribute("OverridingModelDefinitionType", associatedEnvoy.OverridingModelDefinitionType.ToString()), new XAttribute("ProjectDataItemIdentifier", associatedEnvoy.Identifier.ToParsableString()),
                        new XAttribute("Bounds", bounds))));

                yield return new MergeScriptData(mergeScript.ToString(), clipboardDataFormat, paletteIdentifier);
            }
        }

        private static bool IsComponentOwnedEnvoy(Envoy envoy)
        {
            // Only rooted envoys are checked, and only when the referencing envoy is a component
            // definition.
            return envoy.Rooted &&
                envoy.EnvoyManager.ReferencingEnvoy.IsComponentDefinitionEnvoy();
        }

        private static bool IsTypedefOwnedEnvoy(Envoy envoy)
        {
            return envoy.Rooted &&
                envoy.EnvoyManager?.ReferencingEnvoy?.ReferenceDefinition is TypeDefinition;
        }

        private static bool IsDistributionEnvoy(Envoy envoy)
        {
            return envoy.ModelDefinitionType == DistributionDefinition.ModelDefinitionTypeKeyword;
        }

        private static bool IsLooseFileLocatedOutsideProject(Envoy envoy)
        {
            bool isLooseFile = false;
            // Component definition envoys and new unsaved envoys are never treated as loose files,
            // so they return false without a path check.
            if (!envoy.IsComponentDefinitionEnvoy() &&
                !envoy.IsNewAndUnsaved)
            {
                string envoyPath = envoy.GetFilePath();
                // We always want to compute absolute and relative paths lexically, since we merge from new projects and don't want to end
                // up renormalizing a path relative to the new project.
                isLooseFile = !envoy.Project.DoesPathExistUnderProject(envoyPath);
            }

            return isLooseFile;
        }

        /// <summary>
        /// Always returns true; envoy is left null when the identifier is not in the recruiter's
        /// dictionary or the content found is not an Envoy.
        /// </summary>
        internal static bool TryGetEnvoyFromProcess(ISystemModelContent content, ContentId envoyIdentifier, out Envoy envoy)
        {
            envoy = null;

            Element element = (Element)content;
            var transactionManager = element.TransactionManager;
            element.TransactionRecruiter.IdentifierDictionary.TryGetValue(envoyIdentifier, out Content contentFromRecruiter);
            envoy = contentFromRecruiter as Envoy;

            return true;
        }

        internal static ContentId GetEnvoyIdentifierForMergeScriptBasedSoftwareContent(ISystemModelContent content)
        {
            // The content's catalog item supplies the model definition type used to match a
            // pending tag.
            var catalogItemMetadata = SoftwareMetadata.GetFrom(content.FindSystemModelFacade().Catalog.GetMetadata(content.GetCatalogItemName()));
            var transactionTag = GetFirstUnconsumendSoftwarePaletteMergeScriptTransactionTag(((Element)content).TransactionManager, catalogItemMetadata.ModelDefinitionType);
            if (transactionTag != null)
            {
                // Marking the tag consumed makes the next content of the same type claim the next
                // tag; with two tags A and B of one type, the first call returns A's identifier
                // and the second B's.
                transactionTag.TagConsumed = true;
                return transactionTag.EnvoyIdentifier;
            }

            // EmptyId is returned when there is no active composite transaction or no unconsumed
            // tag of this type.
            return ContentId.EmptyId;
        }

        private static SoftwarePaletteMergeScriptEnvoyCreation GetFirstUnconsumendSoftwarePaletteMergeScriptTransactionTag(ITransactionManager transactionManager, BindingKeyword modelDefinitionType)
        {
            if (transactionManager != null && transactionManager.ActiveCompositeTransaction != null)
            {
                // Tags are searched in the order GetTag returns them, and only unconsumed ones
                // with an equal type qualify.
                return transactionManager.ActiveCompositeTransaction.GetTag<SoftwarePaletteMergeScriptEnvoyCreation>()
                    .FirstOrDefault(tag => !tag.TagConsumed && tag.ModelDefinitionType.Equals(modelDefinitionType));
            }

            return null;
        }

        private static Tuple<XName, CatalogMetadata> FindFirstCatalogMetadataForModelDefinitionType(IFacade facade, BindingKeyword typeIdentifier)
        {
            // Only catalog entries of the software kind are searched; the first entry whose
            // software metadata has the requested type wins, so the result depends on catalog
            // order.
            foreach (var catalogPair in facade.Catalog.GetMetadata(facade.Curator.GetKind<NationalInstruments.SystemModel.SoftwareKind>().ToEnumerable()))
            {
                var catalogMetadata = NationalInstruments.SystemModel.SoftwareMetadata.GetFrom(catalogPair.Value);
                if (catalogMetadata != null && catalogMetadata.ModelDefinitionType == typeIdentifier)
                {
                    // Returns the catalog key, used as the path for Instantiate, paired with the
                    // raw catalog metadata.
                    return new Tuple<XName, CatalogMetadata>(catalogPair.Key, catalogPair.Value);
                }
            }

            return null;
        }
    }
}
