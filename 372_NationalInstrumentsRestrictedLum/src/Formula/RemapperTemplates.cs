using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    ///     Helper Command that adds a root content builder that will store visual layout and keyword together as a pair in the CommandContent.
    /// </summary>
    /// <seealso cref="NationalInstruments.Core.RelayCommandEx" />
    internal static class SimpleContentTemplateHelper
    {
        /// <summary>
        /// The same instance is used to register the root builder and to find its content later, so
        /// lookup goes by reference identity rather than by the id string.
        /// </summary>
        private static readonly ICommandEx _mainContentKeyword = new ShellRelayCommand 
        { 
            UniqueId = "PARTSimplePopupMainContent"
        };

        /// <summary>
        ///     Add the simple template content to a command context.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static IDisposable AddSimpleTemplateMainContent(this ICommandPresentationContext context)
        {
            // Dispose the returned handle to close the root scope; contributions added before
            // disposal land under this keyword.
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = _mainContentKeyword });
        }

        /// <summary>
        ///     Define the content that will be added to the simple popup template control.
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static VisualLayoutCommandContent GetSimpleTemplateMainContent(this ICommandContentManager manager)
        {
            // Returns null when no handler contributed under the keyword, so callers reading
            // Content must tolerate a missing entry.
            return manager.SelectionContext.CommandContents.OfType<VisualLayoutCommandContent>()
                          .FirstOrDefault(i => i.Command == _mainContentKeyword);
        }

        /// <summary>
        /// Must match the element name in the control template or OnApplyTemplate finds no panel
        /// and shows nothing.
        /// </summary>
        internal const string PARTMain = "PART_Main";
    }

    /// <summary>
    ///     Template that calls for its command handlers to popular visuals in a specific StackPanel.
    ///     This command is not actually reflected in the UI so we use a custom template to display its content.
    /// </summary>
    [TemplatePart(Name = SimpleContentTemplateHelper.PARTMain, Type = typeof(StackPanel))] // Main
    sealed class SimpleContentTemplate : Control
    {
        public SimpleContentTemplate(DocumentEditSite site)
        {
            // Points style lookup at this type so the themed template containing PART_Main is
            // applied.
            this.DefaultStyleKey = typeof (SimpleContentTemplate);
            this.DocumentEditSite = site;
        }

        /// <summary>
        ///     Overriden OnApplyTemplate. Populate the content of the Control with the Command contributions.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            //The global commands will not have a selected value.
            //So inform the command system that we are selecting the view model.
            var args = new SelectionGroupChangedEventArgs(DocumentEditSite.ActiveDocumentEditor, new List<IViewModel> { (IViewModel)DataContext });
            // DataContext must be set to an IViewModel before the template is applied, or the cast
            // above throws.
            DocumentEditSite.ActiveDocumentEditor.RaiseEvent(args);
            this.OnApplyTemplateAndPopulateVisuals();
        } 

        private void OnApplyTemplateAndPopulateVisuals()
        {
            var mainPanel = this.GetTemplateChild(SimpleContentTemplateHelper.PARTMain) as StackPanel;
            // A template without the named StackPanel leaves the control empty instead of failing.
            if (mainPanel != null)
            {
                var commandContent = DocumentEditSite.CommandContentManager.GetSimpleTemplateMainContent();
                var visualCollectionProvider = new CollectionOrderVisualCollectionProvider(mainPanel.Children);

                const string gestureLocation = "SimpleContentTemplate";
                // Labels are created up front so each combo box shows its title on first display.
                var visualRecycler = new VisualRecycler(gestureLocation) {InitialCreateLabel = true};
                if (commandContent != null)
                {
                    visualRecycler.PopulateVisuals(visualCollectionProvider, commandContent.Content, DocumentEditSite.CommandContentManager.SelectionContext);
                }
            }    
        }

        public DocumentEditSite DocumentEditSite { get; }
    }
}
