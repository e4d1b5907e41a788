using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// A CommandBehavior that changes the title of an infotip dynamically based on state.
    /// </summary>
    public abstract class DynamicInfoTipCommandBehavior : IShellSelectionCommandCanExecuteBehavior,
                                                          IShellSelectionCommandAttachBehavior,
                                                          IShellRelayCommandCanExecuteBehavior,
                                                          IShellRelayCommandAttachBehavior
    {
        /// <summary>
        /// Constructor that creates an empty dictionary and uses InfoTipBehavior.ConditionallyHide
        /// </summary>
        protected DynamicInfoTipCommandBehavior()
            : this(new Dictionary<string, string>(), InfoTipBehavior.ConditionallyHide)
        {
        }

        /// <summary>
        /// Constructor that uses InfoTipBehavior.ConditionallyHide
        /// </summary>
        /// <param name="statesToCustomTitles">A read-only dictionary that keys are states and values are custom titles of the corresponding states</param>
        protected DynamicInfoTipCommandBehavior(IReadOnlyDictionary<string, string> statesToCustomTitles)
            : this(statesToCustomTitles, InfoTipBehavior.ConditionallyHide)
        {
        }

        /// <summary>
        /// Constructor that creates an empty dictionary
        /// </summary>
        /// <param name="infoTipBehavior">The info tip behavior</param>
        protected DynamicInfoTipCommandBehavior(InfoTipBehavior infoTipBehavior)
            : this(new Dictionary<string, string>(), infoTipBehavior)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statesToCustomTitles">A read-only dictionary that keys are states and values are custom titles of the corresponding states</param>
        /// <param name="infoTipBehavior">The info tip behavior</param>
        protected DynamicInfoTipCommandBehavior(IReadOnlyDictionary<string, string> statesToCustomTitles, InfoTipBehavior infoTipBehavior)
        {
            // The dictionary reference is stored as given, not copied.
            _statesToCustomTitles = statesToCustomTitles;
            _infoTipBehavior = infoTipBehavior;
        }

        /// <summary>
        /// The default infotip state is String.Empty.
        /// </summary>
        public static readonly string DefaultInfoTipState = string.Empty;

        /// <inheritdoc />
        public bool CanExecute(ShellSelectionCommand command, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteCore(command, parameter, selection, host, site);
        }

        /// <inheritdoc />
        public bool CanExecute(ShellRelayCommand command, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Relay commands have no selection, so GetInfoTipState implementations must accept a
            // null selection.
            return CanExecuteCore(command, parameter, null, host, site);
        }

        /// <summary>
        /// Used to calculate the state of the info tip based on the current state of the visual.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="selection">The current selection</param>
        /// <param name="host">represents the composition host</param>
        /// <param name="site">Use as the site for efficiency in commands that are edit site aware.</param>
        /// <returns>Returns an InfoTipState that will be used in conjunction with the command unique Id to create a help context Id.
        /// If returned null, it will use the default info tip state.</returns>
        public abstract string GetInfoTipState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        private bool CanExecuteCore(
            ICommandEx command,
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // A null result from GetInfoTipState is treated as the default state, so the state
            // compared and appended below is never null.
            var state = GetInfoTipState(parameter, selection, host, site) ?? DefaultInfoTipState;

            // _previousState starts as null and the state here is never null, so the first
            // evaluation always sets up the infotips. After that, the provider is rebuilt only
            // when the state actually changes.
            if (_previousState == state)
            {
                return true;
            }

            // The state is recorded before setup, so a later call with the same state skips setup
            // even if this setup did not complete.
            _previousState = state;
            SetupInfoTipsForElementAndChildren(command, parameter, state);
            // This behavior never disables the command; it only uses CanExecute as a hook for
            // state changes.
            return true;
        }

        public void AttachToVisual(ShellSelectionCommand command, PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AttachToVisual(visual);
        }

        public void AttachToVisual(ShellRelayCommand command, PlatformVisual visual, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AttachToVisual(visual);
        }

        private void AttachToVisual(PlatformVisual visual)
        {
            // The cast throws if a non-null visual is not a FrameworkElement. Each attach
            // overwrites the cached defaults, so the most recently attached visual supplies them.
            CacheDefaultTitleAndImage((FrameworkElement)visual);
        }

        /// <summary>
        /// Nothing is undone on detach; the cached defaults and the last state stay as they are.
        /// </summary>
        public void DetachFromVisual(ShellSelectionCommand command, PlatformVisual visual)
        {
        }

        public void DetachFromVisual(ShellRelayCommand command, PlatformVisual visual)
        {
        }

        /// <summary>
        /// Sets up the infotip information for the visuals associated with this command.  This
        /// includes the parent element and any unique child elements associated with the command.
        /// </summary>
        /// <param name="command">Represents the command.</param>
        /// <param name="parameter">Parameter to pass to the underlying command.</param>
        /// <param name="state">The state of the command</param>
        private void SetupInfoTipsForElementAndChildren(ICommandEx command, ICommandParameter parameter, string state)
        {
            var element = parameter.AssociatedVisual as FrameworkElement;
            var infoTipHelper = CreateNewInfoTipProvider(command, state);
            InfoTipFramework.SetupInfoTip(element, infoTipHelper);

            // The parent element and every child share the single provider built above, so they
            // all show the same title and help id.
            foreach (var childElement in GetChildElementsNeedingInfoTip(parameter.AssociatedVisual))
            {
                InfoTipFramework.SetupInfoTip(childElement, infoTipHelper);
            }
        }

        /// <summary>
        /// Gets all of the visuals contained within the command that require
        /// unique infotip content.  This is used to add in custom infotip support
        /// for menu items and buttons to commands that dynamically change their title, icon,
        /// and/or helpContextId.  This method only gets called once the first time the command
        /// is created since commands use a factory design pattern.
        /// </summary>
        /// <param name="visual">The command to add custom infotips for.</param>
        /// <returns>The collection of elements that require an infotip.</returns>
        protected virtual IEnumerable<FrameworkElement> GetChildElementsNeedingInfoTip(ICommandSourceEx visual)
        {
            // By default only the associated visual gets an infotip; override this to add child
            // elements.
            return Enumerable.Empty<FrameworkElement>();
        }

        private void CacheDefaultTitleAndImage(FrameworkElement visual)
        {
            // If the tooltip is not a ToolTip or its DataContext is not an InfoTipProvider, both
            // defaults become null.
            var infoTipHelper = (visual?.ToolTip as ToolTip)?.DataContext as InfoTipProvider;
            _defaultTitle = infoTipHelper?.Title;
            _defaultImage = infoTipHelper?.Image;
        }

        private string GetTitleForState(string state)
        {
            // Any state without a custom title, including the default empty state, falls back to
            // the title cached at attach time. Lookups use the dictionary's own key comparer.
            return _statesToCustomTitles.ContainsKey(state) ?
                    _statesToCustomTitles[state] :
                    _defaultTitle;
        }

        /// <summary>
        /// Creates an InfoTipProvider that sends the help context Id unique Id of the command and appends the state so that
        /// the control and all of its children have custom titles based on the state.
        /// The state will be appended to the default info tip state if DefaultInfoTipState is not returned in GetInfoTipState().
        /// </summary>
        /// <param name="command">The command that the DynamicInfoTipCommandBehavior is attached to.</param>
        /// <param name="state">The current state of the visual.</param>
        /// <returns>Returns InfoTipProvider.</returns>
        [SuppressMessage(
           "Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
           Justification = "InfoTipHelper creates the Bindings internally for the ToolTip.DataContext and references the UISynchronizationContext that has the UI thread they are created on.  It internally does an Unbind when the ToolTip.DataContext is set to null (the code for that is in the Binding's Finalizer if they are not unbound when set to null or when the context is disposed)."
        )]
        private InfoTipProvider CreateNewInfoTipProvider(ICommandEx command, string state)
        {
            // The help id is the command's UniqueId for the default state and "UniqueId.state"
            // otherwise. For example, "Foo" with state "Running" gives "Foo.Running". A null
            // UniqueId gives "" in the default state and ".Running" otherwise, because
            // interpolation renders null as empty.
            var helpId = state.Equals(DefaultInfoTipState) ? (command.UniqueId ?? "") : $"{command.UniqueId}.{state}";
            // Only the title varies by state; the image is always the one cached at attach time.
            return new InfoTipProvider(GetTitleForState(state), _defaultImage, () => helpId, _infoTipBehavior);
        }

        private readonly IReadOnlyDictionary<string, string> _statesToCustomTitles;
        private readonly InfoTipBehavior _infoTipBehavior;
        private string _previousState;
        private string _defaultTitle;
        private ImageSource _defaultImage;
    }
}
