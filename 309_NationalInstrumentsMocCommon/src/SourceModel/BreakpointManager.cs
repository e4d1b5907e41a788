using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Maintains all the breakpoints in a project.
    /// </summary>
    public class BreakpointManager : DiagramFlagManager
    {
        /// <summary>
        /// The element name.
        /// </summary>
        public const string ElementName = "BreakpointManager";

        /// <summary>
        /// Created lazily the first time a linked envoy joins a debugging group, and never replaced
        /// after that, so the change handler is hooked up only once.
        /// </summary>
        private BreakpointConfigurationObserver _breakpointConfigurationObserver;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName); }
        }

        /// <summary>
        /// The factory method for <see cref="BreakpointManager"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static BreakpointManager Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor leaves the manager without a project; Initialize then fills
            // it from the persisted element data.
            var breakpointManager = new BreakpointManager();
            breakpointManager.Initialize(elementCreateInfo);
            return breakpointManager;
        }

        /// <summary>
        /// Constructor for <see cref="BreakpointManager"/>
        /// </summary>
        private BreakpointManager()
        {
        }

        /// <summary>
        /// Constructor for <see cref="BreakpointManager"/>.
        /// </summary>
        /// <param name="project">The Project which contains breakpoints that this manager will manage.</param>
        public BreakpointManager(Project project) : base(project)
        {
        }

        /// <summary>
        /// Gets the breakpoints.
        /// </summary>
        public IEnumerable<Breakpoint> Breakpoints
        {
            get { return Components.OfType<Breakpoint>(); }
        }

        /// <summary>
        /// Gets the breakpoint manager associated with the passed in element's project.
        /// </summary>
        /// <param name="element">The element whose breakpoints are desired.</param>
        /// <returns>The BreakpointManager that manages the breakpoints for <paramref name="element"/>.</returns>
        public static BreakpointManager GetBreakpointManager(Element element)
        {
            Project projectEnvoy = Project.GetProject(element);
            // Returns null for a missing or default project, so callers must handle a null
            // manager.
            if (projectEnvoy == null || projectEnvoy.IsDefault)
            {
                return null;
            }

            // The manager is stored as a per-project user setting under ElementName, so one
            // project shares a single instance.
            var breakpointManager = projectEnvoy.GetUserSetting(ElementName) as BreakpointManager;
            if (breakpointManager == null)
            {
                // The first request for a project creates and registers the manager, and later
                // calls get that same instance back.
                breakpointManager = new BreakpointManager(projectEnvoy);
                projectEnvoy.SetUserSetting(breakpointManager);
            }

            return breakpointManager;
        }

        /// <summary>
        /// Retrieves all the breakpoints for an object.
        /// </summary>
        /// <param name="content">The object for which the breakpoints are desired.</param>
        /// <returns>The collection of breakpoints that are assigned to the speficied element.</returns>
        public IEnumerable<Breakpoint> GetBreakpointsForObject(Content content)
        {
            // Matches on Content, while ClearBreakpoints matches on Connectable, so the two can
            // pick different sets of breakpoints.
            return Breakpoints.Where(breakpoint => breakpoint.Content == content);
        }

        /// <summary>
        /// Gets all the breakpoints for a specified envoy.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> to get breakpoints for.</param>
        /// <returns>The collection of breakpoints that are assigned to the specified envoy.</returns>
        public IEnumerable<Breakpoint> GetBreakpointsForEnvoy(Envoy envoy)
        {
            return Breakpoints.Where(breakpoint => breakpoint.Envoy == envoy);
        }

        /// <summary>
        /// Adds the specified breakpoint.
        /// </summary>
        /// <param name="breakpoint">Breakpoint to be added.</param>
        public void AddBreakpoint(Breakpoint breakpoint)
        {
            AddDiagramFlag(breakpoint);
        }

        /// <summary>
        /// Enables the breakpoint.
        /// </summary>
        /// <param name="breakpoint">The breakpoint.</param>
        public void EnableBreakpoint(Breakpoint breakpoint)
        {
            SetBreakpointEnabled(breakpoint, true);
        }

        /// <summary>
        /// Disable the breakpoint.
        /// </summary>
        /// <param name="breakpoint">The breakpoint.</param>
        public void DisableBreakpoint(Breakpoint breakpoint)
        {
            SetBreakpointEnabled(breakpoint, false);
        }

        private void SetBreakpointEnabled(Breakpoint breakpoint, bool enabled)
        {
            // When the breakpoint's envoy has a linked copy in a debugging group, both copies get
            // the same enabled state so they stay in step.
            Envoy linkedEnvoy = EnvoyDebuggingGroup.GetLinkedEnvoyInDebuggingGroup(breakpoint.Envoy);
            string actionText = enabled ? "Enable breakpoint" : "Disable breakpoint";

            if (linkedEnvoy != null)
            {
                Breakpoint linkedBreakpoint = GetLinkedBreakpointOnLinkedEnvoy(breakpoint, linkedEnvoy);
                // The linked copy and this breakpoint are changed in two separate transactions,
                // each with its own transaction manager, so undo treats them as two gestures.
                linkedBreakpoint.TransactionManager.Transact(actionText, TransactionPurpose.User, () =>
                {
                    linkedBreakpoint.Enabled = enabled;
                });
            }

            breakpoint.TransactionManager.Transact(actionText, TransactionPurpose.User, () =>
            {
                breakpoint.Enabled = enabled;
            });
        }

        private Breakpoint GetLinkedBreakpointOnLinkedEnvoy(Breakpoint breakpoint, Envoy linkedEnvoy)
        {
            ContentId connectedId = breakpoint.ConnectableId;
            // First throws if the linked envoy has no breakpoint with the same ConnectableId, so
            // the two copies must already be paired.
            return GetBreakpointsForEnvoy(linkedEnvoy).Where(bp => bp.ConnectableId == connectedId).First();
        }

        /// <summary>
        /// Clears breakpoints associated with the specified <see cref="Content"/>.
        /// </summary>
        /// <param name="content">The object to clear breakpoints for.</param>
        /// <returns>True if the operation succeeds, false otherwise</returns>
        public bool ClearBreakpoints(Content content)
        {
            // Returns true when at least one breakpoint was cleared, and false when there were
            // none to clear.
            bool result = false;

            // Make a copy so we can enumerate and delete breakpoints.
            foreach (Breakpoint breakpoint in Breakpoints.Where(b => b.Content == content).ToList())
            {
                // The |= operator keeps going after a failure, so every matching breakpoint is
                // tried, not just those before the first success.
                result |= ClearBreakpoint(breakpoint);
            }
            return result;
        }

        /// <summary>
        /// Clear the specified breakpoint
        /// </summary>
        /// <param name="breakpoint">The breakpoint.</param>
        /// <returns>True if the operation succeeds, false otherwise</returns>
        public bool ClearBreakpoint(Breakpoint breakpoint)
        {
            return ClearDiagramFlag(breakpoint);
        }

        /// <summary>
        /// Checks if any breakpoints exist in an object.
        /// </summary>
        /// <param name="content">The <see cref="Content"/> to check.</param>
        /// <returns>True if the specified element has a breakpoint attached, otherwise false.</returns>
        public bool HasBreakpoint(Content content)
        {
            return GetBreakpointsForObject(content).Any();
        }

        /// <inheritdoc/>
        protected override void OnDebuggingGroupLinkedEnvoyAdded(Envoy newEnvoy)
        {
            base.OnDebuggingGroupLinkedEnvoyAdded(newEnvoy);

            InitializeBreakpointConfigurationObserver();
        }

        private void InitializeBreakpointConfigurationObserver()
        {
            // The observer and its event hookup must be created on the UI thread.
            Log.Assert(608310273, Host.CheckAccess(), "InitializeBreakpointConfigurationObserver must be called on the UI thread.");

            if (_breakpointConfigurationObserver == null)
            {
                _breakpointConfigurationObserver = new BreakpointConfigurationObserver();
                this.GetModelNotificationManager().AddObserver(null, _breakpointConfigurationObserver);
                _breakpointConfigurationObserver.ConfigurationChanged += BreakpointConfigurationChanged;
            }
        }

        private void BreakpointConfigurationChanged(object sender, EventArgs e)
        {
            // The sender is assumed to be a Breakpoint, so a sender of any other type throws an
            // invalid cast.
            Breakpoint breakpoint = (Breakpoint)sender;
            // Only breakpoints with a linked copy need syncing; the flag-changed handling is
            // queued on the UI and not awaited.
            if (EnvoyDebuggingGroup.GetLinkedEnvoyInDebuggingGroup(breakpoint.Envoy) != null)
            {
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("OnDiagramFlagChanged",
                    () => OnDiagramFlagChanged(breakpoint)));
            }
        }
    }

    /// <summary>
    /// Handles exporting BreakpointManager via IUserSettingInitializer.
    /// </summary>
    [ExportProjectUserSettingsManagerInitializerFactory]
    internal sealed class BreakpointUserSettingInitializer : ProjectUserSettingInitializerFactory<BreakpointManager>
    {
        /// <inheritdoc/>
        protected override BreakpointManager CreateUserSetting(Envoy associatedEnvoy)
        {
            // Gives the same per-project manager type that GetBreakpointManager creates when none
            // is stored yet.
            return new BreakpointManager(associatedEnvoy.Project);
        }
    }

    /// <summary>
    /// The breakpoint manager of an envoy's project.
    /// </summary>
    public static class BreakpointManagerExtensions
    {
        /// <summary>
        /// Gets the breakpoint manager of the envoy's project (null outside a project), as <see cref="BreakpointManager.GetBreakpointManager"/>.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The breakpoint manager, or null.</returns>
        public static BreakpointManager GetBreakpointManager(this Envoy envoy)
        {
            return BreakpointManager.GetBreakpointManager(envoy);
        }
    }
}
