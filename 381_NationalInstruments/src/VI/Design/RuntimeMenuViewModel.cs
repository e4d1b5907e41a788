using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for LabVIEW runtime menu.
    /// </summary>
    public class RuntimeMenuViewModel : MenuViewModel, ISearchablePresentation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewElement">Element.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public RuntimeMenuViewModel(Element viewElement)
            :base(viewElement)
        {

        }

        /// <summary>
        /// Edits the model element. Ignores the return value in the case
        /// of menus cannot be renamed.
        /// </summary>
        /// <param name="modelElement">Model element.</param>
        /// <returns>True.</returns>
        public bool EditsModelElement(Element modelElement)
        {
            // Always true, whatever element is passed. Menus cannot be renamed, so callers need
            // not act on this value.
            return true;
        }

        /// <summary>
        /// Finds the view model for the given model element.
        /// </summary>
        /// <param name="modelElement">The element whose corresponding view model is to be found.</param>
        /// <param name="options">Options relevant to the search query.</param>
        /// <param name="findComplete">Action to perform after the search has completed (can be null).</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // Reacts only when the searched element is this view model's own menu model, by
            // reference. Any other element leaves options and the callback untouched.
            if (modelElement is PanelCommon.SourceModel.MenuModel notifyingModelElement && ReferenceEquals(notifyingModelElement, this.Model))
            {
                // An empty target has nothing to locate, so the search is left unhandled for other
                // presenters.
                if (!notifyingModelElement.Target.IsEmpty)
                {
                    var element = VIDocumentMenuConfigurationCommands.ModifyOrRemoveMenuCommand;
                    PlatformVisual commandSource = null;
                    // Only a visible search switches to the panel editor and looks up the menu
                    // command's source. Otherwise commandSource stays null.
                    if (options.Show)
                    {
                        // Select menu entries in shell
                        this.EditSite.SwitchToEditor(typeof(VIPanelControl));
                        commandSource = PlatformVisual.CastToVisual(this.EditSite.CommandContentManager.FindCommandSource(element, true));
                    }

                    // A highlight needs a command source found in the show step, so highlight
                    // without show does nothing.
                    if (options.Highlight && commandSource != null)
                    {
                        commandSource.FlashFrameworkElement();
                    }

                    // Marked handled, and the callback invoked, even when no command source was
                    // found.
                    options.Handled = true;
                    findComplete.InvokeIfNotNull(this);
                }
            }
        }
    }
}
