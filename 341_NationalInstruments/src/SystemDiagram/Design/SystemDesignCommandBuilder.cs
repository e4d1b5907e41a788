using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A command builder that produces <see cref="SystemDesignSelectionCommand"/>.
    /// </summary>
    /// <typeparam name="TDerived">The inheriting type; used to return the result of
    /// the fluent methods.</typeparam>
    /// <remarks>
    /// This type will be expanded in the future to allow building of more
    /// command types besides <see cref="SystemDesignSelectionCommand"/>.
    /// </remarks>
    public abstract class SystemDesignCommandBuilder<TDerived>
        where TDerived : SystemDesignCommandBuilder<TDerived>
    {
        /// <summary>
        /// The discovery variants, and content-transforming variants with no earlier selector,
        /// start from this default, so changing it changes what they see as their input.
        /// </summary>
        private static readonly Func<IEnumerable<IViewModel>, ISystemModelContent> _defaultContentSelector =
            SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent;

        /// <summary>
        /// Handlers run in the order they were added. The install or tooltip handler is always
        /// appended after them, so it runs last.
        /// </summary>
        private readonly List<AttachToVisualHandler> _attachToVisualHandlers = new List<AttachToVisualHandler>();

        private ImageSource _largeImageSource;
        private ImageSource _smallImageSource;
        private ICommandEx _menuParent;
        private ICommandEx _popupMenuParent;
        /// <summary>
        /// The default weight of 0.5 applies to any command that never calls WithWeight.
        /// </summary>
        private double _weight = 0.5;
        private ShellKeyGesture _shortcut;
        /// <summary>
        /// Commands accept multiple selections unless a builder opts out.
        /// </summary>
        private MultipleSelectionSupport _multipleSelectionBehavior = MultipleSelectionSupport.Enabled;
        private IEnumerable<BindingKeyword> _requiredKeywords;
        private IEnumerable<BindingKeyword> _bindsToKeywords;
        private IEnumerable<BindingKeyword> _excludedIfKeywords;
        private bool _supportsEmptySelection;
        /// <summary>
        /// This is a tri-state flag. Null means WithSpecificContent was never called. False means
        /// specific content is set and not yet consumed by ToCommand. True means it was consumed
        /// and must be set again before the next ToCommand.
        /// </summary>
        private bool? _missingExpectedSpecificContent;
        private Func<ISystemModelContent, ICompositionHost, bool> _isInstalledPredicate;
        private string _notInstalledHelpId;
        private Func<ISystemModelContent, string> _toolTipSelector;
        private bool _customToolTipLongDuration;

        /// <summary>
        /// A selector that selects the content that the command applies to, based on the
        /// selection.
        /// </summary>
        protected Func<IEnumerable<IViewModel>, ISystemModelContent> ContentSelector { get; private set; } = _defaultContentSelector;

        /// <summary>
        /// A callback for visually interacting with the command UI.
        /// </summary>
        /// <param name="visual">The visual on which the command is placed.</param>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selected items.</param>
        /// <param name="host">The <see cref="ICompositionHost"/>
        /// on which to resolve components.</param>
        /// <param name="content">The content returned by the <see cref="ContentSelector"/>,
        /// if specified.</param>
        /// <param name="site">The document edit site, if it is available.</param>
        public delegate void AttachToVisualHandler(
            PlatformVisual visual,
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ISystemModelContent content,
            ICompositionHost host,
            DocumentEditSite site);

        /// <summary>
        /// The command's unique id, used in <see cref="ContextHelpHelper.DomainSegment"/>.
        /// </summary>
        public string UniqueId { get; private set; }

        /// <summary>
        /// The command's default label.
        /// </summary>
        protected string LabelTitle { get; private set; }

        /// <summary>
        /// Sets the command's unique ID to be <see cref="ContextHelpHelper.CreateCommandHelpId"/>
        /// with the corresponding parameters.
        /// </summary>
        /// <param name="domain">The domain, or the context of the command.</param>
        /// <param name="commandId">The command name.</param>
        public TDerived WithUniqueId(string domain, string commandId)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(domain, commandId);
            return AsDerived();
        }
        /// <summary>
        /// Sets the command's large image.
        /// </summary>
        /// <param name="largeImageSource">The large <see cref="ImageSource"/> for this command.</param>
        public TDerived WithLargeImageSource(ImageSource largeImageSource)
        {
            _largeImageSource = largeImageSource;
            return AsDerived();
        }
        /// <summary>
        /// Sets the command's small image.
        /// </summary>
        /// <param name="smallImageSource">The small <see cref="ImageSource"/> for this command.</param>
        public TDerived WithSmallImageSource(ImageSource smallImageSource)
        {
            _smallImageSource = smallImageSource;
            return AsDerived();
        }
        /// <summary>
        /// Sets the command's label.
        /// </summary>
        /// <param name="labelTitle">The <see cref="string"/> that denotes the label for this command.</param>
        public TDerived WithLabelTitle(string labelTitle)
        {
            LabelTitle = labelTitle;
            return AsDerived();
        }
        /// <summary>
        /// Sets the parent in the diagram menu where the command will be located.
        /// </summary>
        /// <param name="menuParent">The <see cref="ICommandEx"/> that represents the parent of this command.</param>
        public TDerived WithMenuParent(ICommandEx menuParent)
        {
            _menuParent = menuParent;
            return AsDerived();
        }
        /// <summary>
        /// Sets the parent in the diagram context menu where the command will be located.
        /// </summary>
        /// <param name="popupMenuParent">The <see cref="ICommandEx"/> that represents the parent of this command.</param>
        public TDerived WithPopupMenuParent(ICommandEx popupMenuParent)
        {
            _popupMenuParent = popupMenuParent;
            return AsDerived();
        }
        /// <summary>
        /// Sets the command's weight in the menu.
        /// </summary>
        /// <param name="weight">The <see cref="double"/> that determines the sorting order of the command in its parent.</param>
        public TDerived WithWeight(double weight)
        {
            _weight = weight;
            return AsDerived();
        }
        /// <summary>
        /// Sets the command's shortcut.
        /// </summary>
        /// <param name="shortcut">The <see cref="ShellKeyGesture"/> that represents the shortcut for this command.</param>
        public TDerived WithShortcut(ShellKeyGesture shortcut)
        {
            _shortcut = shortcut;
            return AsDerived();
        }
        /// <summary>
        /// Sets the level of support for multiple selection.
        /// </summary>
        /// <param name="multipleSelectionBehavior">The <see cref="MultipleSelectionSupport"/> that determines multi-selection behavior of the command.</param>
        public TDerived WithMultipleSelectionBehavior(MultipleSelectionSupport multipleSelectionBehavior)
        {
            _multipleSelectionBehavior = multipleSelectionBehavior;
            return AsDerived();
        }

        /// <summary>
        /// Sets the required keywords.  A command requires that the selected items satisfy all of the
        /// required keywords.  For example, a command that writes to memory using the resource item
        /// would specify <see cref="Restricted.SystemDiagram.DesignViewKeywords.Resource"/>.
        /// </summary>
        /// <param name="requiredKeywords">The required keywords.</param>
        public TDerived WithRequiredKeywords(IEnumerable<BindingKeyword> requiredKeywords)
        {
            _requiredKeywords = requiredKeywords;
            return AsDerived();
        }

        /// <summary>
        /// Sets the required keywords.  A command requires that the selected items satisfy all of the
        /// required keywords.  For example, a command that writes to memory using the resource item
        /// would specify <see cref="Restricted.SystemDiagram.DesignViewKeywords.Resource"/>.
        /// </summary>
        /// <param name="requiredKeywords">The required keywords.</param>
        public TDerived WithRequiredKeywords(params BindingKeyword[] requiredKeywords)
        {
            _requiredKeywords = requiredKeywords;
            return AsDerived();
        }

        /// <summary>
        /// Sets the "binds-to" keywords, which are fufilled in the command's
        /// implementation.  For example, a command that writes to memory using the
        /// resource item would specify
        /// <see cref="Restricted.SystemDiagram.DesignViewKeywords.Resource"/>,
        /// and its execute method will do this.  For example, a command that always
        /// applies to a chassis would specify
        /// <see cref="Restricted.SystemDiagram.DesignViewKeywords.Chassis"/>.
        /// </summary>
        /// <param name="bindsToKeywords">The binds-to keywords.</param>
        public TDerived WithBindsToKeywords(IEnumerable<BindingKeyword> bindsToKeywords)
        {
            _bindsToKeywords = bindsToKeywords;
            return AsDerived();
        }

        /// <summary>
        /// Sets the "binds-to" keywords, which are fufilled in the command's
        /// implementation.  For example, a command that writes to memory using the
        /// resource item would specify
        /// <see cref="Restricted.SystemDiagram.DesignViewKeywords.Resource"/>,
        /// and its execute method will do this.  For example, a command that always
        /// applies to a chassis would specify
        /// <see cref="Restricted.SystemDiagram.DesignViewKeywords.Chassis"/>.
        /// </summary>
        /// <param name="bindsToKeywords">The binds-to keywords.</param>
        public TDerived WithBindsToKeywords(params BindingKeyword[] bindsToKeywords)
        {
            _bindsToKeywords = bindsToKeywords;
            return AsDerived();
        }

        /// <summary>
        /// Sets the "excluded if" keywords, which means the command should not be applied if
        /// all of the keywords are satified by the current selection.
        /// </summary>
        /// <param name="excludedIfKeywords">The "excluded if" keywords.</param>
        public TDerived WithExcludedIfKeywords(IEnumerable<BindingKeyword> excludedIfKeywords)
        {
            _excludedIfKeywords = excludedIfKeywords;
            return AsDerived();
        }

        /// <summary>
        /// Sets the "excluded if" keywords, which means the command should not be applied if
        /// all of the keywords are satified by the current selection.
        /// </summary>
        /// <param name="excludedIfKeywords">The "excluded if" keywords.</param>
        public TDerived WithExcludedIfKeywords(params BindingKeyword[] excludedIfKeywords)
        {
            _excludedIfKeywords = excludedIfKeywords;
            return AsDerived();
        }

        /// <summary>
        /// Configures the command to support an empty selection.  Commands are not allowed
        /// to support an empty selection in the diagram unless this method is specified,
        /// because the commands typically indicate they apply to an explicit set of
        /// keywords, and the empty selection can manifest itself as an empty set of items.
        /// An example where an empty selection such as this is viable is for a command
        /// that adds new items to the diagram, such as "Add Chassis from Discovery".
        /// In this case, the CanExecute might be implemented like the following:
        /// <code>
        /// private static boo AddFromDiscoveryCanExecute(IEnumerable&lt;IViewModel&gt; selection, ...)
        /// {
        ///     // always applies to empty selection, otherwise there could be a chassis that doesn't
        ///     // appear in the diagram simply because it is already added to the diagram.
        ///     return selection.IsEmpty() || DoesDiagramReferencAnyDiscoveryChassis(selection);
        /// }
        /// </code>
        ///
        /// In this example, we are creating a command that can apply to an empty selection, or
        /// a selection that contains discovery chassis that aren't yet added to the diagram.
        /// By calling <see cref="WithSupportForEmptySelection"/>, the command becomes available
        /// when the empty selection is made in the diagram.
        /// </summary>
        public TDerived WithSupportForEmptySelection()
        {
            _supportsEmptySelection = true;
            return AsDerived();
        }

        /// <summary>
        /// Specifies that the command is applies to a selection that contains discovery
        /// content.  The specified <see cref="ContentSelector"/> is extended to use
        /// <see cref="DiagramDiscoveryUtilities.FindMatchingDiscoveryContent"/> for its selection,
        /// and eliminating content that doesn't have a matching discovery content (like
        /// an empty selection).
        ///
        /// <para>
        /// Commands that are discovery-dependent can indicate a preference for discovery content
        /// by calling <see cref="WithDiscoveryContentPreferred"/> during initialization.
        /// </para>
        /// </summary>
        public TDerived WithDiscoveryContentRequired()
        {
            // This composes with the default selector rather than with any selector already set,
            // so it replaces an earlier WithContentSelector or WithSpecificContent instead of
            // extending it.
            ContentSelector = s => DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(_defaultContentSelector(s));
            return AsDerived();
        }

        /// <summary>
        /// Specifies that the command is applies to a selection that contains discovery
        /// content, but the command may apply to the selected content if no discovery
        /// content exists.
        /// The specified <see cref="ContentSelector"/> is extended to use
        /// <see cref="DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf"/> for its selection,
        /// and ignoring non-rooted content (like an empty selection).
        ///
        /// <para>
        /// Commands that are discovery-dependent can indicate a preference for discovery content
        /// by calling <see cref="WithDiscoveryContentRequired"/> during initialization.
        /// </para>
        /// </summary>
        public TDerived WithDiscoveryContentPreferred()
        {
            // Like WithDiscoveryContentRequired, this discards any earlier selector and builds on
            // the default one.
            ContentSelector = s => DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(_defaultContentSelector(s));
            return AsDerived();
        }

        /// <summary>
        /// Sets the selection to always use explicitly specified content, and
        /// overrides whatever command selection is available.  This can be useful for
        /// commands that act independently of diagram selections.  An example is the
        /// "Module Configuration..." command, which comes is available when right
        /// clicking on a module in the design view or project explorer, but when it is
        /// clicked it opens a specific <see cref="ModuleDefinition"/>.
        /// </summary>
        /// <param name="content">The SMOD of <see cref="ISystemModelContent"/> implementing type
        /// that this command should always applies to.</param>
        public TDerived WithSpecificContent(ISystemModelContent content)
        {
            // The captured content is returned regardless of selection, including an empty
            // selection.
            ContentSelector = _ => content;

            // Indicate that specific content has been specified, and so we should throw an exception if
            // it gets overridden.
            _missingExpectedSpecificContent = false;

            return AsDerived();
        }

        /// <summary>
        /// Sets the content selector callback, which get passed the current selection
        /// and returns the content associated with the command.  Commands applies
        /// to rooted content, or the default diagram content type.
        /// </summary>
        /// <param name="contentSelector">The selector callback that determines the content
        /// that command applies to, based on the selection.</param>
        public TDerived WithContentSelector(Func<IEnumerable<IViewModel>, ISystemModelContent> contentSelector)
        {
            ContentSelector = contentSelector;
            return AsDerived();
        }

        /// <summary>
        /// Sets the content selector callback, which takes the selected content
        /// (as defined by <see cref="WithContentSelector(Func{IEnumerable{IViewModel}, ISystemModelContent})"/>
        /// or <see cref="SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(IEnumerable{IViewModel})"/>
        /// if not set)
        /// and returns another piece of content that it will apply to.  If the original content
        /// selector determines a non-rooted content type (that is,
        /// <see cref="StaticSystemModelContentExtensions.IsRooted(ISystemModelContent)"/> returns false
        /// for the selected type), the command will be disabled in the UI.  If you write a
        /// content selector that returns a non-rooted type, this method will return a null
        /// content from the selector, which indicates that the command is not available.
        ///
        /// <para>
        /// For example, you may want the command to apply to selected energy panels, or layout.
        /// Energy panels return a
        /// <see cref="IEnclosureContent"/>, which is rooted, but the layout (<see cref="EnclosureLayout"/>)
        /// content is not rooted.  In that case, you would wire up the CanExecuteHandler or the
        /// ExecuteHandler to use the given callback function to get the layout -- otherwise the
        /// content selector cannot determine the layout from the selection.  So, you would specify
        /// the content selector to determine which content the selection applies to by using this
        /// method:
        ///
        /// <code>
        /// WithContentSelector(s => s is <see cref="IEnclosureContent"/> ? ((<see cref="IEnclosureContent"/>)s).Layout : null)
        /// </code>
        /// </para>
        /// </summary>
        /// <param name="contentSelector">The selector callback that determines the content
        /// that command applies to, based on the selected content.  If the result selector
        /// returns a non-rooted content type, this method returns a selector that
        /// returns a null content, and the command is considered "not enabled" for the UI.</param>
        public TDerived WithContentSelector(Func<ISystemModelContent, ISystemModelContent> contentSelector)
        {
            // The selector and the earlier content selector are both captured by the lambda, so
            // the callback transforms the content that the earlier selector returns.
            var previousSelector = ContentSelector;
            ContentSelector = s =>
                {
                    var c = previousSelector(s);
                    // Any non-rooted selected content yields null before the callback runs,
                    // so the callback never sees non-rooted content.
                    if (!c.IsRooted())
                    {
                        // Returning null will disable the command
                        return null;
                    }
                    return contentSelector(c);
                };
            return AsDerived();
        }

        /// <summary>
        /// Sets the help ID of the command that appears in the tooltip when the command
        /// is not installed.
        /// </summary>
        /// <param name="domain">The domain, or the context of the command.</param>
        /// <param name="commandId">The command name.</param>
        public TDerived WithNotInstalledHelpId(string domain, string commandId)
        {
            // When both this help ID and AsInstalledWhen are set, this ID is shown for uninstalled
            // commands in place of UniqueId.
            _notInstalledHelpId = ContextHelpHelper.CreateCommandHelpId(domain, commandId);
            return AsDerived();
        }

        /// <summary>
        /// Sets the callback that returns a value whether or not the command is
        /// installed.
        /// </summary>
        /// <param name="isInstalledPredicate">The predicate that returns true if the
        /// command is installed.</param>
        public TDerived AsInstalledWhen(Func<ISystemModelContent, ICompositionHost, bool> isInstalledPredicate)
        {
            _isInstalledPredicate = isInstalledPredicate;
            return AsDerived();
        }

        /// <summary>
        /// Adds a simple tooltip to the command.  This tooltip is custom to the content
        /// the command applies to, and may vary dynamically.
        /// </summary>
        /// <param name="toolTipSelector">The callback that returns the tooltip
        /// for the command.  This is a function that takes the selected content for the
        /// command (as defined by
        /// <see cref="WithContentSelector(Func{IEnumerable{IViewModel}, ISystemModelContent})"/>),
        /// and returns the tooltip for the command.</param>
        /// <param name="useLongDuration">If true, the tooltip uses
        /// <see cref="ToolTipService.ShowDurationProperty"/> to make the tooltip stay
        /// open longer.  This is useful for a tooltip that contains several lines of information.</param>
        /// <example>
        /// This example creates a command that will show the repeated task on setup:
        /// <code>
        /// WithCustomToolTip(s => string.Format(Resources.SystemDiagram_RepeatedTaskOnSetupExecuteCommandTooltipFormat, ((DataListener)s).Task.Name))
        /// </code>
        ///
        /// which might appear like the following when hovering over the command:
        /// <para><img src="../doc/ApiGuides/SystemDiagrams/Commands/image0_.png" /></para>
        ///
        /// This example uses a duration that is longer due to the number of lines,
        /// as opposed to the maximum allowed display duration:
        /// <code>
        /// WithCustomToolTip(s => ..., true)
        /// </code>
        /// <para><img src="../doc/ApiGuides/SystemDiagrams/Commands/image1_.png" /></para>
        /// </example>
        public TDerived WithCustomToolTip(Func<ISystemModelContent, string> toolTipSelector, bool useLongDuration = false)
        {
            _toolTipSelector = toolTipSelector;
            _customToolTipLongDuration = useLongDuration;
            return AsDerived();
        }

        /// <summary>
        /// Adds an attach-to-visual handler that gets invoked when the command is attached
        /// to the diagram.  If there are no handlers, then <see langword="null" /> will be
        /// returned from <see cref="CreateAttachToVisualHandler"/>.
        /// </summary>
        /// <param name="handler">The handler to add.</param>
        public TDerived WithAttachToVisualHandler(AttachToVisualHandler handler)
        {
            // Handlers accumulate across ToCommand calls, because this list is never cleared.
            // Every later command built from the same builder gets all of them.
            _attachToVisualHandlers.Add(handler);
            return AsDerived();
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        public ICommandEx ToCommand()
        {
            return ToCommandCore();
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        protected virtual SystemDesignSelectionCommand ToCommandCore()
        {
            // This blocks reusing the builder after a command consumed specific content. Without
            // it, the second command would silently fall back to the default selector and act on
            // the selection.
            if (_missingExpectedSpecificContent == true)
            {
                throw new InvalidOperationException(
                    "You called WithSpecificContent() before the first call to ToCommand(), "
                    + "so you must set the content before creating another command.");
            }

            // The handler factories run before the specific content is reset below, so they
            // capture the specific-content selector.
            var command = new SystemDesignSelectionCommand(CreateExecuteHandler(), CreateCanExecuteHandler(), CreateAttachToVisualHandler())
            {
                UniqueId = UniqueId,
                LargeImageSource = _largeImageSource,
                SmallImageSource = _smallImageSource,
                LabelTitle = LabelTitle,
                MenuParent = _menuParent,
                PopupMenuParent = _popupMenuParent,
                Weight = _weight,
                Shortcut = _shortcut,
                MultipleSelectionBehavior = _multipleSelectionBehavior,
                RequiredKeywords = _requiredKeywords,
                BindsToKeywords = _bindsToKeywords,
                ExcludedIfKeywords = _excludedIfKeywords,
                SupportsEmptySelection = _supportsEmptySelection,
                UIType = UIType
            };

            // If the content was set specifically at initialization time, do not allow
            // overriding after the command has been created.
            if (_missingExpectedSpecificContent.HasValue)
            {
                // The builder is reset so that specific content applies only to the command just
                // built. The flag set to true forces the caller to call WithSpecificContent again
                // before building another command.
                ContentSelector = _defaultContentSelector;
                _missingExpectedSpecificContent = true;
            }

            return command;
        }

        /// <summary>
        /// Creates the <see cref="ShellSelectionRelayCommand.ExecuteHandler"/>
        /// that is called when the command should be executed.
        /// </summary>
        protected abstract ShellSelectionRelayCommand.ExecuteHandler CreateExecuteHandler();

        /// <summary>
        /// Creates the <see cref="ShellSelectionRelayCommand.CanExecuteHandler"/>
        /// that is called when the command should determine whether it is enabled or not.
        /// </summary>
        protected abstract ShellSelectionRelayCommand.CanExecuteHandler CreateCanExecuteHandler();

        /// <summary>
        /// Cast to the derived type.  This is really simple, since it is defined as just

        /// <c>return <see langword="this" />;</c>.
        /// </summary>
        protected abstract TDerived AsDerived();

        /// <summary>
        /// The UI type for the diagram, or null if it isn't applicable for this command type.
        /// </summary>
        protected virtual string UIType => null;

        /// <summary>
        /// Creates the <see cref="ShellSelectionRelayCommand.AttachToVisualHandler"/>
        /// for the command, combining all registerd handlers, the
        /// <see cref="AttachToVisualHandler"/>, or the default InfoTip handler.
        ///
        /// <para>
        /// Commands must either override and return non-null to use this, or override
        /// <see cref="ToCommandCore"/> to do attach to the visual themselves.
        /// </para>
        /// </summary>
        protected virtual ShellSelectionRelayCommand.AttachToVisualHandler CreateAttachToVisualHandler()
        {
            // The lists and fields are copied into locals so that later builder mutations do not
            // affect the command already created.
            var attachToVisualHandlers = _attachToVisualHandlers.ToList();
            var helpId = _notInstalledHelpId;
            var isInstalledPredicate = _isInstalledPredicate;
            var customToolTipSelector = _toolTipSelector;
            // An install tooltip needs both a help ID and a predicate. Otherwise only a custom
            // tooltip selector qualifies. The predicate wins if both are present, so the custom
            // tooltip is then ignored.
            if (customToolTipSelector != null || (!string.IsNullOrEmpty(helpId) && isInstalledPredicate != null))
            {
                // if there's no help ID or no predicate, we can't use it.
                // Otherwise, we can show an install tooltip that conveys more information.
                string uniqueId = UniqueId;
                string labelTitle = LabelTitle;
                bool useLongDuration = _customToolTipLongDuration;
                attachToVisualHandlers.Add((visual, parameter, selection, content, host, site) =>
                {
                    if (isInstalledPredicate != null && !string.IsNullOrEmpty(helpId))
                    {
                        // Installation is evaluated once per attach, not each time the tip opens.
                        // The help-ID lambda reuses that result.
                        bool isInstalled = isInstalledPredicate(content, host);
                        InfoTipFramework.SetupInfoTip(
                            visual,
                            labelTitle,
                            () => (isInstalled ? uniqueId : helpId));
                    }
                    else
                    {
                        // This assumes customToolTipSelector is non-null. The condition above
                        // guarantees that whenever the predicate or the help ID is missing.
                        var toolTipProvider = new CustomInfoTipProvider(string.Empty, customToolTipSelector(content), null);
                        InfoTipFramework.SetupInfoTip(visual, toolTipProvider);
                        if (useLongDuration)
                        {
                            // The duration is in milliseconds: 30 * 1000 gives 30 seconds.
                            ToolTipService.SetShowDuration(visual, 30 * 1000);
                        }
                    }
                });
            }

            // Returning null when nothing is registered lets the command skip visual attachment
            // entirely.
            if (attachToVisualHandlers.Count == 0)
            {
                return null;
            }

            // The selector is captured now, because ToCommandCore may reset ContentSelector right
            // after this call.
            var contentSelector = ContentSelector;
            return (visual, parameter, selection, host, site) =>
                {
                    // The content is computed once and shared by all handlers. It may be null for
                    // a non-rooted or empty selection.
                    ISystemModelContent content = contentSelector?.Invoke(selection);
                    foreach (var handler in attachToVisualHandlers)
                    {
                        handler(visual, parameter, selection, content, host, site);
                    }
                };
        }
    }
}
