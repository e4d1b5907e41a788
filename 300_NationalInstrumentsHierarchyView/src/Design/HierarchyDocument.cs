using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HierarchyViewer.Resources;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Design;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>
    /// Base class for a custom hierarchy viewer document. Inherit from this class to customize the hierarchy viewer per your needs
    /// </summary>
    public abstract class HierarchyDocument : DefinitionDocument
    {
        /// <summary>
        /// Hirerarchy document alert identifier
        /// </summary>
        public static readonly Guid HirerarchyDocumentAlertId = new Guid("6BCF3580-CF73-4F7C-8B44-53377615BD97");

        /// <summary>
        /// Starts true so no out-of-date alert shows until the first change to false.
        /// </summary>
        private bool _isUpToDate = true;

        /// <summary>
        /// Abstract class for custom hierarchy viewer drawings
        /// </summary>
        protected HierarchyDocument()
        {
        }

        /// <summary>
        /// Always return false for ShowConfigurationPane - we never need ConfigurationPane for HierarchyDocument.
        /// </summary>
        public override bool ShowConfigurationPane
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a string to represent the document contains.
        /// </summary>
        protected virtual string DocumentDisplayNameSuffix => String.Empty;

        /// <summary>
        /// Returns a message to represent the document out of date at the time of document activation.
        /// </summary>
        protected virtual string DocumentOutOfDateMessage => string.Empty;

        /// <summary>
        /// Gets the Hierarchy diagram
        /// </summary>
        public HierarchyDefinition HierarchyDefinition => Definition as HierarchyDefinition;

        /// <summary>
        /// Gets the hierarchy document title
        /// </summary>
        public override string DocumentName
        {
            get
            {
                // Without a start envoy name, the title is only the suffix, which is empty by
                // default.
                return !String.IsNullOrEmpty(HierarchyDefinition?.RootDiagram?.StartEnvoyName)
                    ? String.Format(CultureInfo.CurrentCulture, LocalizedStrings.HierarchyDocument_DocumentName, HierarchyDefinition.RootDiagram.StartEnvoyName, DocumentDisplayNameSuffix)
                    : DocumentDisplayNameSuffix;
            }
        }

        /// <summary>
        /// Gets whether the document is up to date.
        /// </summary>
        protected bool IsUpToDate
        {
            get
            {
                return _isUpToDate;
            }

            set
            {
                // Acts only on a change, so the alert is never added twice or removed when absent.
                if (value != _isUpToDate)
                {
                    _isUpToDate = value;

                    if (!_isUpToDate)
                    {
                        var refreshInstance = new ShellCommandInstance(HierarchyDocumentCommands.RefreshCommand);
                        // The alert carries the refresh command and is keyed by
                        // HirerarchyDocumentAlertId. The same id removes it when the document is
                        // up to date again.
                        AddAlert(null, DocumentOutOfDateMessage, null, 0.5, HirerarchyDocumentAlertId, null, default(AlertCategory), default(AlertCloseBehavior), false, refreshInstance);
                    }
                    else
                    {
                        RemoveAlert(HirerarchyDocumentAlertId);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the document.
        /// </summary>
        /// <param name="envoy">Envoy to assign to the document</param>
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            // Subscribes after the base call, so HierarchyDefinition is read only once the
            // document is initialized to the envoy. FinalizeCloseInternal unsubscribes.
            HierarchyDefinition.RootDiagram.StartEnvoyChanged += DisplayNameChangedEventHandler;
        }

        /// <summary>
        /// Updates the contents of the document based on changes in the design. 
        /// Depedent dynamic hierarchies should override this method to read the latest design and update the document contents.
        /// </summary>
        public virtual void RefreshHierarchyDocument()
        {
        }

        /// <summary>
        /// Invoked when the document has been closed and cleaned up
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "All required args are guarded against")]
        protected override void FinalizeCloseInternal(Boolean removeFromProject)
        {
            var hierarchyDiagram = HierarchyDefinition.RootDiagram;
            // Unsubscribes so the diagram no longer raises name changes into the closed document.
            hierarchyDiagram.StartEnvoyChanged -= DisplayNameChangedEventHandler;

            //When an hierarchy diagram is closed, the document that hosts it gets removed and the diagram gets collected.
            //Once the diagram gets collected, the diagram will not be able to clean up the dependency graph.
            hierarchyDiagram.ClearDependencyGraph();

            // The diagram is cleared inside a committed transaction after its dependency graph is
            // cleared and before the base close runs.
            using (var transaction = hierarchyDiagram.TransactionManager.BeginTransaction("Clear diagram on document close", TransactionPurpose.Commit))
            {
                HierarchyDefinition.RootDiagram.Clear();
                transaction.Commit();
            }
            base.FinalizeCloseInternal(removeFromProject);
        }

        /// <summary>
        /// Creates a command context for the current document
        /// </summary>
        /// <param name="context">The context to create the document commands under</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
			using (context.AddDocumentToolBarContent())
			{
				using (context.AddGroup(ShellToolBar.RightGroupCommand))
				{
					context.Add(DocumentCommands.Zoom, ZoomControlFactory.ForToolBar);
				}
				// The expand, collapse and cleanup commands are added to the left toolbar group
				// only when the feature toggle is on.
				if (HierarchyViewerFeatureToggles.IsShowOrHideDependenciesEnabled)
				{
					using (context.AddGroup(ShellToolBar.LeftGroupCommand))
					{
						context.Add(HierarchyDocumentCommands.ExpandAllCommand);
						context.Add(HierarchyDocumentCommands.CollapseAllCommand);
						context.Add(HierarchyDocumentCommands.CleanupDiagram);
					}
				}
			}

			using (context.AddConfigurationPaneHeaderContent())
			{
				using (context.AddGroup(DocumentCommands.DocumentHeaderCommand,
					GridLayoutFactory.ForConfigurationPaneHeaderOneRow))
				{
					context.AddHeaderIconCommand(DocumentCommands.EditIconCommand);
					context.Add(HierarchyDocumentCommands.ShowDocumentNameCommand, new StaticTextFactory
					{
						CreateLabel = false,
						TextVerticalAlignment = VerticalAlignment.Center,
						TextWrapping = TextWrapping.Wrap
					});
				}
			}

            // The label option appears in the configuration pane only when its feature toggle is
            // on.
            if (HierarchyViewerFeatureToggles.IsShowLabelEnabled)
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        context.Add(HierarchyDocumentCommands.ShowLabelCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Create the editor that will be used by the document
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // A definition that is not a HierarchyDefinition gets no edit controls.
            return HierarchyDefinition == null
                ? Enumerable.Empty<IDocumentEditControlInfo>()
                : new List<IDocumentEditControlInfo> { new HierarchyDocumentEditorInfo(this) };
        }

        /// <summary>
        /// Overridden to not decorate dirty document names with an asterisk since it causes problems when clearing/deleting elements that live lower in the hierarchy
        /// </summary>
        /// <param name="documentName">Name of the document to decorate</param>
        protected override string DecorateDirtyDocumentName(string documentName)
        {
            return documentName;
        }

        private void DisplayNameChangedEventHandler(object sender, EventArgs eventArgs)
        {
            // Forwards start-envoy changes so the displayed name, which is built from the start
            // envoy name, is refreshed.
            OnDocumentDisplayNameChanged();
        }
    }
}
