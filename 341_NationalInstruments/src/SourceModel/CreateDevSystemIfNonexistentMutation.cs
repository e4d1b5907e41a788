using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This mutation will create a Dev system if it does not exist. If a Dev system
    /// already exists this will do nothing. The mutation creates a dev system by 
    /// introducing the Dev System instance, the Dev System superimposition, symbols
    /// under the dev system instance, the dev system name scoping envoy, and
    /// ties the name scoping envoy in to system diagram default components within the
    /// containing symbol model. We expect that Dev system rules and callbacks will 
    /// similarly create the dev system, but will not overwrite any dev systems that
    /// have been previously created by this mutation.
    /// </summary>
    internal sealed class CreateDevSystemIfNonexistentMutation : ForwardMutation
    {
        private const string DevSystemNamespace = "http://www.ni.com/SystemDesigner/Desktop/SystemModel";
        private readonly XName _devSystemCatalogXName = XName.Get("DevSystem", DevSystemNamespace);
        private const string DevSystemPath = "[{" + DevSystemNamespace + "}DevSystem]DevSystem";
        private const string DevSystemTargetBindings = "InProcessNativeDesktopTarget,AnyTarget,NativeTarget,ContentKind_{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DevSystem,{http://www.ni.com/SystemDesigner/EnvoyManagement}ProcessBackedEnvoyServiceMetaFactory";

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateDevSystemIfNonexistentMutation"/> class.
        /// </summary>
        /// <param name="version">The version of the mutation.</param>
        /// <param name="date">The date the mutation was created.</param>
        public CreateDevSystemIfNonexistentMutation(string version, System.DateTime date) : base(version, date)
        {
        }

        /// <summary>
        /// Creates a Dev system if it does not exist. If a Dev system
        /// already exists this will do nothing. This also will only
        /// add a Dev System to System Diagrams, VIs, FPGA only systems,
        /// and LabVIEW projects.
        /// </summary>
        /// <param name="rootElement">Root element of system.</param>
        /// <param name="addedNamespaces">Output dictionary containing the list of namespaces added during mutation if any.</param>
        /// <returns>A boolean indicating whether or not the Dev System creation was applied successfully.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;
            // Other file kinds are never given a dev system, even if they have a mapping manager.
            if (ShouldHaveDevSystem(rootElement))
            {
                XElement mappingManager = rootElement.Descendants(MutationHelper.MappingManagerXName).FirstOrDefault();
                XElement superimposition = rootElement.Descendants(MutationHelper.SuperimpositionXName).FirstOrDefault();
                XElement systemDiagramDefinitionReference = MutationHelper.FindSystemDiagramDefinitionReference(rootElement);
                // All three anchors must exist. A second run finds the dev system instance and
                // stops, so the mutation is idempotent.
                if (mappingManager != null 
                    && superimposition != null
                    && systemDiagramDefinitionReference != null
                    && !MappingManagerHasInstance(mappingManager, _devSystemCatalogXName))
                {
                    CreateDevSystem(rootElement, mappingManager, superimposition, systemDiagramDefinitionReference);
                    // Reported only when the dev system is actually created.
                    addedNamespaces = new Dictionary<string, Version> { [DevSystemNamespace] = "5.1.0d3".Parse() };
                    mutated = true;
                }
            }

            return mutated;
        }

        /// <summary>
        /// Returns true if the rootElement is one of the targeted file types: System Diagrams, VIs, FPGA only, or LabVIEW projects.
        /// </summary>
        private static bool ShouldHaveDevSystem(XElement rootElement)
        {
            return
                MutationHelper.IsLabVIEWProject(rootElement)
                || MutationHelper.HasParsableNamespace(rootElement, "http://www.ni.com/SystemDesigner/SystemDiagram")
                || MutationHelper.HasParsableNamespace(rootElement, "http://www.ni.com/GComponent.xsd")
                || MutationHelper.HasParsableNamespace(rootElement, "http://www.ni.com/SystemDesigner/Vi")
                || MutationHelper.HasParsableNamespace(rootElement, "http://www.ni.com/SoftFrontPanel/SystemModel")
                || MutationHelper.HasParsableNamespace(rootElement, "http://www.ni.com/LabVIEW.FPGA");
        }

        private void CreateDevSystem(XElement rootElement, XElement mappingManager, XElement superimposition, XElement systemDiagramDefinitionReference)
        {
            var mutationHelper = new MutationHelper(rootElement);

            var devSystemInstance = new MutationHelper.XInstance(mutationHelper.GetNextId_DoNotCallInNewMutations, _devSystemCatalogXName.ToString());

            // The symbols' associated identifier and the envoy Id must be the same value, or the
            // envoy would not link to the instance symbols.
            string associatedIdentifier = mutationHelper.GetNextId_DoNotCallInNewMutations().ToString(CultureInfo.InvariantCulture);

            var symbols = CreateDevSystemSymbols(associatedIdentifier);
            devSystemInstance.Add(symbols);

            // AddFirst places the dev system ahead of other instances and superimposes.
            mappingManager.AddFirst(devSystemInstance);
            // The superimpose points at the new instance through its Id, which the instance got
            // from the same id generator.
            superimposition.AddFirst(new MutationHelper.XSuperimpose(devSystemInstance.Id, null));

            systemDiagramDefinitionReference.Add(CreateDevSystemNamescopingEnvoy(associatedIdentifier));
        }

        private bool MappingManagerHasInstance(XContainer mappingManager, XName catalogName)
        {
            // Only direct children are checked, so a dev system nested deeper would not stop
            // creation.
            return mappingManager.Elements().Any(e => MutationHelper.XInstance.IsInstanceOfCatalogItem(e, catalogName));
        }

        private XElement CreateDevSystemSymbols(string associatedIdentifier)
        {
            var symbols = new MutationHelper.XSymbols(DevSystemPath);
            symbols.SetAttributeValue(MutationHelper.ProcessAssociatedIdentifierXName, associatedIdentifier);
            return symbols;
        }

        public XElement CreateDevSystemNamescopingEnvoy(string id)
        {
            XElement envoyElement = new XElement(MutationHelper.NameScopingEnvoyXName);

            envoyElement.SetAttributeValue("Name", _devSystemCatalogXName.LocalName);
            envoyElement.SetAttributeValue(MutationHelper.IdAttribute, id);
            envoyElement.SetAttributeValue("ModelDefinitionType", _devSystemCatalogXName.ToString());
            envoyElement.SetAttributeValue("Bindings", DevSystemTargetBindings);
            envoyElement.Add(new XElement(_devSystemCatalogXName));

            return envoyElement;
        }
    }
}
