using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An element to manage probes in a project.
    /// </summary>
    [ExportProjectUserSettingsManagerInitializerFactory]
    [SuppressMessage("NationalInstruments.Analyzers", "NI3008:MEFPartsShouldBeConstructed", Justification = "User setting do not use dependency injection.")]
    internal sealed class ProbeUserSettingInitializer : ProjectUserSettingInitializerFactory<ProbeManager>
    {
        /// <inheritdoc />
        protected override ProbeManager CreateUserSetting(Envoy associatedEnvoy)
        {
            // One manager is created per project, since probes are stored as project user
            // settings.
            return new ProbeManager(associatedEnvoy.Project);
        }
    }

    /// <summary>
    /// User setting that gains access to user setting store.
    /// </summary>
    public class ProbeManager : DiagramFlagManager
    {
        /// <summary>
        /// Used both as the XML element name and as the user-setting key.
        /// </summary>
        private const string ElementName = "ProbeManager";

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/PlatformFramework"); }
        }

        /// <summary>
        /// Create a new ProbeManager.
        /// </summary>
        /// <param name="elementCreateInfo">The creation parameters.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/PlatformFramework")]
        public static ProbeManager Create(IElementCreateInfo elementCreateInfo)
        {
            var probeManager = new ProbeManager();
            probeManager.Initialize(elementCreateInfo);
            return probeManager;
        }

        private ProbeManager()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">The Project for which the manager manages flags.</param>
        public ProbeManager(Project project) : base(project)
        {
        }

        /// <summary>
        /// Gets the probes managed by this system
        /// </summary>
        public IEnumerable<Probe> Probes => Components.OfType<Probe>();

        private const string ModuleName = ElementName;

        /// <summary>
        /// Gets existing or creates new probe user setting for project
        /// </summary>
        public static ProbeManager GetProbeManager(Element element)
        {
            var project = Project.GetProject(element);
            // Default projects never get a manager, so callers must handle null.
            if (project == null || project.IsDefault)
            {
                return null;
            }
            var probeManager = project.GetUserSetting(ModuleName) as ProbeManager;

            if (probeManager == null)
            {
                probeManager = new ProbeManager(project);
                // A manager is created and stored on first request, so later calls get the same
                // instance.
                project.SetUserSetting(probeManager);
            }

            return probeManager;
        }

        /// <summary>
        /// Get the probes managed by the probe user setting for the specified envoy
        /// </summary>
        /// <returns>An enumeration of probes that exist for the specified envoy.</returns>
        public static IEnumerable<Probe> GetProbesAssociatedWithEnvoy(Envoy envoy)
        {
            // Returns an empty sequence rather than null when there is no manager.
            return GetProbeManager(envoy)?.GetProbesForEnvoy(envoy) ?? Enumerable.Empty<Probe>();
        }

        /// <summary>
        /// Gets the probes that are active for this envoy
        /// </summary>
        /// <returns>Enumerable of the probes</returns>
        public IEnumerable<Probe> GetProbesForEnvoy(Envoy envoy)
        {
            // Envoys are compared by reference.
            return Probes.Where(probe => probe.Envoy == envoy);
        }

        /// <summary>
        /// Gets the probe for the specified content
        /// </summary>
        public Probe GetProbe(Content content)
        {
            return Probes.FirstOrDefault(probe => probe.Content == content);
        }

        /// <summary>
        /// Gets the probes that are active for this content
        /// </summary>
        /// <returns>Enumerable of the probes</returns>
        public IEnumerable<Probe> GetProbesForModel(Content content)
        {
            return Probes.Where(probe => probe.Content == content);
        }

        /// <summary>
        /// Add a probe
        /// </summary>
        /// <param name="probe">Probe to add</param>
        public void AddProbe(Probe probe)
        {
            this.AddDiagramFlag(probe);
        }

        /// <summary>
        /// Delete all the probes from the content
        /// </summary>
        /// <param name="content">Content whose probes are to be deleted</param>
        public bool DeleteProbes(Content content)
        {
            // Copied to a list first because deleting changes the components being enumerated.
            List<Probe> probes = GetProbesForModel(content).ToList();
            if (probes.Any())
            {
                // The non-short-circuit |= deletes every probe even after one succeeds, and the
                // result is true if any deletion succeeded.
                return probes.Aggregate(false, (deleted, probe) => deleted |= DeleteProbe(probe));
            }
            return false;
        }

        /// <summary>
        /// Delete a probe from the project
        /// </summary>
        /// <param name="probe">Probe to delete</param>
        /// <returns>bool, true if probe existed in project</returns>
        public bool DeleteProbe(Probe probe)
        {
            return this.ClearDiagramFlag(probe);
        }

        /// <summary>
        /// Check if this content has probes associated with it
        /// </summary>
        /// <returns>True if content has probes, false otherwise</returns>
        public bool HasProbe(Content content)
        {
            return GetProbesForModel(content).Any();
        }
    }
}
