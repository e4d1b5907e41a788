using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Adding a DevSystem to existing Card-A System Definition.
    /// </summary>
    /// <remarks>
    /// In 2016 and earlier it was possible to create a Card-A SD project with its own hardware and software.
    /// 
    /// The problem is that the hardware items are directly on the root of the SD and not on the DevSystem instance
    /// (previously called Root Device or root package PA_Home).  The goal of this mutation is to move all these
    /// hardware items to the DevSystem instance.
    ///
    /// This mutation is largely a port of the
    /// NationalInstruments.SystemDesigner.LVProjectTransactions.CardA.CardAMutationUtilities code and is effected to
    /// the following changes:
    ///    1. In addition to FPGA, it handles RT, Windows (legacy), and IO Module.
    ///    2. Does not use LabVIEW project APIs for anything (deleting items in particular).  All work is done via XML.
    ///       They were too buggy and difficult to use.
    ///    3. Moves the root BuildSpecification (if it exists) to the DevSystem instance.
    /// </remarks>
    internal sealed class DevSystemMutationForCardAProject : ForwardMutation
    {
        public DevSystemMutationForCardAProject(string version, DateTime date)
            : base(version, date)
        {
        }

        /// <summary>
        /// The mutation only runs when the helper finished initializing and the project passes
        /// CanMutate; otherwise the document is left untouched and false tells the caller nothing
        /// changed.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool dirty = false;
            addedNamespaces = null;
            var devSystemMutationHelper = new DevSystemMutationHelper(rootElement);

            if (devSystemMutationHelper.CanMutate())
            {
                // Order matters: software is re-parented under the DevSystem superimpose first, so
                // the following delete step, which keeps software found there, does not remove it
                // along with the desktop hardware.
                devSystemMutationHelper.MoveSoftwareUnderDesktopToDevSystem();
                devSystemMutationHelper.DeleteAllSystemDiagramContentsExceptDevSystem();
                // The DevSystem target already holds the moved build spec by this point, so
                // deleting every other target does not lose it.
                devSystemMutationHelper.DeleteAllTargetsExceptDevSystemAndNullTarget();
                dirty = true;
            }

            return dirty;
        }

        /// <summary>
        /// Helper class to facilitate the process of getting the devSystemTarget, devSystemInstance,
        /// devSystemSuperimpose, etc.  Some classes are pushed out to MutationHelper in case they
        /// are needed by other mutations that are in this same file or elsewhere.
        /// </summary>
        private sealed class DevSystemMutationHelper
        {
            /// <remarks>
            /// This class is fully initialized if _fullyInitialized == true.  See constructor for logic.
            /// </remarks>
            public DevSystemMutationHelper(XElement rootElement)
            {
                _rootElement = rootElement;
                // Non-LabVIEW and Communications 2.0 projects leave _fullyInitialized false, so
                // CanMutate returns false and nothing is changed.
                if (!MutationHelper.IsLabVIEWProject(rootElement)
                    || MutationHelper.IsCommunications20Project(rootElement))
                {
                    return;
                }

                _systemDiagramDefinitionReference = MutationHelper.FindSystemDiagramDefinitionReference(rootElement);
                if (_systemDiagramDefinitionReference == null)
                {
                    // This can happen when LV is upgraded. It deletes it and then adds it back during the upgrade.
                    return;
                }

                _mappingManager = rootElement.Descendants(MutationHelper.MappingManagerXName).FirstOrDefault();
                _superimposition = rootElement.Descendants(MutationHelper.SuperimpositionXName).FirstOrDefault();
                // A project that has a system diagram reference but lacks either of these is
                // treated as corrupt and stops parsing, unlike the earlier checks, which quietly
                // skip the mutation.
                if (_mappingManager == null || _superimposition == null)
                {
                    throw new ModelParserException("Unable to find MappingManager and/or Superimposition.");
                }

                _devSystemInstance = FindDevSystemInstance();
                // No DevSystem means there is nowhere to move content, so the mutation is skipped
                // rather than failing.
                if (_devSystemInstance == null)
                {
                    return;
                }

                // Only the first associated identifier is used; a DevSystem with no identifier
                // gives a null id and so a null target, which throws below.
                _devSystemTargetId = GetAssociatedIdentifiers(_devSystemInstance).FirstOrDefault();
                _devSystemTarget = MutationHelper.FindNamescopingEnvoy(_systemDiagramDefinitionReference, _devSystemTargetId);
                _devSystemSuperimpose = FindSuperimpose(_superimposition, GetInstanceId(_devSystemInstance));

                if (_devSystemTarget == null || _devSystemSuperimpose == null)
                {
                    throw new ModelParserException("Unable to find DevSystem target and/or superimpose.");
                }

                _fullyInitialized = true;
            }

            /// <summary>
            /// True if this is a Card-A project and the mutations should be run on it.
            /// </summary>
            public bool CanMutate()
            {
                if (!_fullyInitialized)
                {
                    return false;
                }

                // Projects with two or more other targets, component definitions, or a DevSystem
                // that already has a build spec are left alone, since moving the desktop build
                // spec would create a second one.
                if (HasMultipleTargetsExceptDevSystem() || HasComponentFiles() || DevSystemHasBuildSpec(_devSystemTargetId))
                {
                    return false;
                }

                // Either the project is marked as Card-A or there is desktop software to move; one
                // is enough.
                return MutationHelper.IsCardAProject(_rootElement) || HasSoftwareUnderDesktopToMove();
            }

            public void MoveSoftwareUnderDesktopToDevSystem()
            {
                var softwareInstancesUnderDesktop = FindSoftwareInstancesUnderDesktop().ToList();
                // The default build spec moves to the DevSystem target even with no desktop
                // software.
                MoveDefaultBuildSpecUnderDesktopToDevSystem();
                if (!softwareInstancesUnderDesktop.Any())
                {
                    return;
                }

                MoveSoftwareSuperimpositionsUnderDesktopToDevSystem(softwareInstancesUnderDesktop);
            }

            public void DeleteAllSystemDiagramContentsExceptDevSystem()
            {
                // Delete the hardware instance itself in the mapping manager.
                foreach (var instance in _mappingManager.Elements(MutationHelper.InstanceXName).Where(e => (e != _devSystemInstance && !IsSoftwareInstanceUnderDevSystem(e))).ToList())
                {
                    instance.Remove();
                }

                // Delete the superimpose element.
                foreach (var superimpose in _superimposition.Elements().Where(e => e != _devSystemSuperimpose).ToList())
                {
                    superimpose.Remove();
                }

                MutationHelper.DeleteDocumentModel(_rootElement);
            }

            public void DeleteAllTargetsExceptDevSystemAndNullTarget()
            {
                // A null target envoy is not singled out here; the name of this method does not
                // match that.
                foreach (var targetEnvoy in _systemDiagramDefinitionReference.Elements(MutationHelper.NameScopingEnvoyXName).Where(e => e != _devSystemTarget).ToList())
                {
                    targetEnvoy.Remove();
                }
            }

            #region Helper Methods
            /// <remarks>
            /// This method returns null if a DevSystem isn't found, not an exception.
            /// </remarks>
            private XElement FindDevSystemInstance()
            {
                var devSystemCatalogXName = XName.Get(DevSystemMutationHelper.DevSystemCatalogItem, SystemModelNamespace);
                return _mappingManager?.Elements().FirstOrDefault(e => MutationHelper.XInstance.IsInstanceOfCatalogItem(e, devSystemCatalogXName));
            }

            /// <remarks>
            /// This method returns null if a Desktop isn't found, not an exception.
            /// </remarks>
            private XElement FindDesktopInstance()
            {
                var desktopCatalogXName = XName.Get(DevSystemMutationHelper.DesktopCatalogItem, SystemModelNamespace);
                return _mappingManager?.Elements().FirstOrDefault(e => MutationHelper.XInstance.IsInstanceOfCatalogItem(e, desktopCatalogXName));
            }

            /// <remarks>
            /// This method returns null if a Superimpose element with the specified id isn't found, not an exception.
            /// </remarks>
            private XElement FindSuperimpose(XElement parent, string id)
            {
                return parent?.Elements().FirstOrDefault(e => e.Attribute("Source")?.Value == id);
            }

            /// <summary>
            /// Return the desktop's superimpose in the root Superimposition.
            /// </summary>
            /// <remarks>
            /// This method returns null if a Superimpose element with the specified id isn't found, not an exception.
            /// </remarks>
            private XElement FindDesktopSuperimpose(XElement desktopInstance)
            {
                if (desktopInstance == null)
                {
                    return null;
                }

                var id = GetInstanceId(desktopInstance);
                return FindSuperimpose(_superimposition, id);
            }

            private string GetInstanceId(XElement instance)
            {
                // Assumes the id attribute exists; an instance without one throws
                // NullReferenceException.
                return instance.Attribute(MutationHelper.IdAttribute).Value;
            }

            private bool HasMultipleTargetsExceptDevSystem()
            {
                // Take(2) stops after the second match, so only two or more non-DevSystem envoys
                // count as multiple; one extra target (for example the desktop) is allowed.
                return _systemDiagramDefinitionReference.Elements(MutationHelper.NameScopingEnvoyXName).Where(e => e != _devSystemTarget).Take(2).Count() == 2;
            }

            private bool HasComponentFiles()
            {
                return _rootElement.Descendants(MutationHelper.SourceFileReferenceXName)
                        .Any(e => e.Attribute(DevSystemMutationHelper.XAttributeModelDefinitionType)?.Value == DevSystemMutationHelper.ModelDefinitionTypeComponentDefinition);
            }

            private bool DevSystemHasBuildSpec(string devSystemTargetId)
            {
                return GetBuildSpecUnderTarget(devSystemTargetId) != null;
            }

            private bool HasSoftwareUnderDesktopToMove()
            {
                return FindSoftwareInstancesUnderDesktop().Any();
            }

            private IEnumerable<XElement> FindSoftwareInstancesUnderDesktop()
            {
                var desktopInstance = FindDesktopInstance();
                var desktopSuperimpose = FindDesktopSuperimpose(desktopInstance);
                if (desktopSuperimpose == null)
                {
                    return Enumerable.Empty<XElement>();
                }

                // Software counts as under the desktop when its id appears as a Source inside the
                // desktop superimpose.
                return _mappingManager.Elements(MutationHelper.InstanceXName)
                    .Where(e => MutationHelper.IsSoftwareInstance(e) && FindSuperimpose(desktopSuperimpose, GetInstanceId(e)) != null);
            }

            private void MoveSoftwareSuperimpositionsUnderDesktopToDevSystem(List<XElement> softwareInstancesUnderDesktop)
            {
                const string processPathIndicator = "{:/";
                const string devSystem = "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem]DevSystem";
                // For an instance id of 7 this gives "{:/7}" followed by the DevSystem catalog
                // path.
                var interpretedSource = processPathIndicator + GetInstanceId(_devSystemInstance) + "}" + devSystem;

                foreach (var softwareInstanceUnderDesktop in softwareInstancesUnderDesktop)
                {
                    // Moved software is hidden from the diagram; an existing flag is overwritten,
                    // and a missing one is added only when a symbols element exists.
                    var symbols = softwareInstanceUnderDesktop.Elements(MutationHelper.SymbolsXName).FirstOrDefault();
                    if (symbols != null)
                    {
                        var showInDiagram = symbols.Attribute(MutationHelper.ShowInDiagramSymbolXName);
                        if (showInDiagram != null)
                        {
                            showInDiagram.Value = bool.FalseString;
                        }
                        else
                        {
                            var attribute = new XAttribute(MutationHelper.ShowInDiagramSymbolXName, bool.FalseString);
                            symbols.Add(attribute);
                        }
                    }

                    // Create the superimpose element.
                    var superimpose = new MutationHelper.XSuperimpose(GetInstanceId(softwareInstanceUnderDesktop), interpretedSource);
                    _devSystemSuperimpose.Add(superimpose);
                }
            }

            /// <remarks>
            /// There are cases where a Card-A project might not have the default build spec.  Gracefully
            /// handle the cases.
            /// </remarks>
            private void MoveDefaultBuildSpecUnderDesktopToDevSystem()
            {
                var desktopInstance = FindDesktopInstance();
                var desktopTarget = desktopInstance == null ? null : GetAssociatedIdentifiers(desktopInstance).FirstOrDefault();
                var defaultBuildSpec = GetBuildSpecUnderTarget(desktopTarget);
                if (defaultBuildSpec != null)
                {
                    // Remove detaches the element before it is added under the DevSystem target,
                    // so it ends up in one place only.
                    defaultBuildSpec.Remove();
                    _devSystemTarget.Add(defaultBuildSpec);
                }
            }

            private XElement GetBuildSpecUnderTarget(string targetId)
            {
                var target = MutationHelper.FindNamescopingEnvoy(_systemDiagramDefinitionReference, targetId);
                return target?.Elements(MutationHelper.NameScopingEnvoyXName).
                    FirstOrDefault(e => e.Attribute(XAttributeModelDefinitionType)?.Value == ModelDefinitionTypeBuildSpecification);
            }

            private bool IsSoftwareInstanceUnderDevSystem(XElement instance)
            {
                return MutationHelper.IsSoftwareInstance(instance) && FindSuperimpose(_devSystemSuperimpose, GetInstanceId(instance)) != null;
            }

            private IEnumerable<string> GetAssociatedIdentifiers(XElement instance)
            {
                // Software instances never yield identifiers, so they never resolve to a target.
                if (!MutationHelper.IsSoftwareInstance(instance))
                {
                    foreach (var symbols in instance.Elements(MutationHelper.SymbolsXName))
                    {
                        var associatedIdentifier = symbols.Attribute(MutationHelper.ProcessAssociatedIdentifierXName)?.Value;

                        if (!string.IsNullOrEmpty(associatedIdentifier))
                        {
                            yield return associatedIdentifier;
                        }
                    }
                }
            }
            #endregion

            private const string SystemModelNamespace = "http://www.ni.com/SystemDesigner/Desktop/SystemModel";
            private const string DevSystemCatalogItem = "DevSystem";
            private const string DesktopCatalogItem = "Desktop";
            private const string XAttributeModelDefinitionType = "ModelDefinitionType";
            private const string ModelDefinitionTypeComponentDefinition = "ComponentDefinition";
            private const string ModelDefinitionTypeBuildSpecification = "BuildSpecification";

            private readonly XElement _rootElement;
            private readonly XElement _systemDiagramDefinitionReference;
            private readonly XElement _mappingManager;
            private readonly XElement _superimposition;
            private readonly XElement _devSystemInstance;
            private readonly XElement _devSystemSuperimpose;
            private readonly XElement _devSystemTarget;
            private readonly string _devSystemTargetId;
            private readonly bool _fullyInitialized;
        }
    }
}
