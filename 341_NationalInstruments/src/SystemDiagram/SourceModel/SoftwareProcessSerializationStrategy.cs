/*
 * Tells the persistence layer whether software content should be written out, and rebuilds a
 * missing software process from an envoy. ShouldPersistContent filters only copies. A copy is kept
 * when it carries any symbol outside ExcludedProperties; otherwise its ShowInDiagram value
 * decides. RecreateContent finds the catalog entry whose software metadata matches the envoy's
 * overriding model definition type. It then creates the process under the content of the envoy's
 * owning target, with ShowInDiagram set to false.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SoftwareProcessSerializationStrategy : ISystemModelContentSerializationStrategy
    {
        /// <summary>
        /// The symbols on the software content that we are ignoring
        /// </summary>
        private static readonly IEnumerable<DynamicPropertySymbol> ExcludedProperties =
           new List<DynamicPropertySymbol>
        {
            Symbols.EnvoyIdentifier,
            Symbols.AliasName,
            Symbols.QualifiedName,
            SystemDocumentSymbols.ShowInDiagram
        };

        /// <inheritdoc /> 
        public bool ShouldPersistContent(
            ISystemModelContent content,
            IEnumerable<PropertySymbol> persistedSymbols,
            ElementGenerationOptions options)
        {
            // Saves, loads and any other reason than Copy always persist the content. Only a copy
            // gets the checks below.
            if (options.GenerationReason != GenerationReason.Copy)
            {
                return true;
            }

            // Symbols {AliasName, ShowInDiagram} leave nothing after Except, so control falls
            // through to the ShowInDiagram check. Symbols {AliasName, X} leave X, and the content
            // is copied.
            if (persistedSymbols.Except(ExcludedProperties).Any())
            {
                return true;
            }

            if (content.TryGetValue(SystemDocumentSymbols.ShowInDiagram, out bool showInDiagram))
            {
                // Content that carries only excluded symbols is copied only while it is shown in
                // the diagram.
                return showInDiagram;
            }

            // When ShowInDiagram has no value, the content is still copied.
            return true;
        }

        /// <inheritdoc />
        public void RecreateContent(IFacade facade, Envoy envoy, KindInfo kindInfo)
        {
            // extra safeguard
            if (EnvoyManagementUtilities.GetAssociatedContentForEnvoyOrLinkedEnvoysUnderTarget(envoy) != null)
            {
                // Content already tied to this envoy, or to envoys linked to it under the target,
                // is never created a second time.
                return;
            }

            // finding the software XName because we do not have type information like binary deviceFamily
            XName catalogId = null;
            // This is declared outside the loop so the matching entry's metadata is still there
            // after the break. It is read only when a match set catalogId.
            SoftwareMetadata softwareMetadata = null;
            foreach (var item in facade.Catalog.GetMetadata(kindInfo.ToEnumerable()))
            {
                softwareMetadata = SoftwareMetadata.GetFrom(item.Value);
                if (softwareMetadata?.ModelDefinitionType == envoy.OverridingModelDefinitionType)
                {
                    catalogId = item.Key;
                    break;
                }
            }

            // If no catalog entry matched, nothing is created.
            if (catalogId != null)
            {
                if (EnvoyManagementUtilities.ShouldCreateSoftwareProcess(facade, envoy, softwareMetadata))
                {
                    // This cast throws if the owning target scope does not implement
                    // IQualifiedScopeService.
                    var targetEnvoy = ((IQualifiedScopeService)TargetScopeServiceHelpers.GetOwningTrueTargetScope(envoy)).Envoy;
                    var softwareOwner = EnvoyManagementUtilities.GetAssociatedContent(facade, targetEnvoy) as IProcess;
                    // If the target envoy has no associated process to own the software, nothing
                    // is created.
                    if (softwareOwner != null)
                    {
                        IProcess softwareProcess = EnvoyManagementUtilities.CreateSoftwareProcess(facade, envoy, softwareOwner, kindInfo, catalogId);
                        // The recreated process is hidden. If a copy later persists only the
                        // excluded symbols, ShouldPersistContent will then leave it out.
                        facade.SetValue(softwareProcess, SystemDocumentSymbols.ShowInDiagram, false);
                    }
                }
            }
        }
    }
}
