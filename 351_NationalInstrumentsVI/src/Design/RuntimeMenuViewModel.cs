/*
 * Lets document search find and point at a runtime menu. EditsModelElement accepts any element,
 * and FindViewModelForModelElement does the filtering. It answers only for its own menu model with
 * a non-empty target. If asked to show, it switches to the panel editor and finds the visual for
 * the modify-or-remove menu command. It flashes that visual if asked to highlight, then marks the
 * request handled and hands itself to the callback.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Custom MenuViewModel for RuntimeMenu
	/// </summary>
	public class RuntimeMenuViewModel : MenuViewModel, ISearchablePresentation
	{
        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="viewElement"></param>
        public RuntimeMenuViewModel(Element viewElement) : base(viewElement) { }

        /// <see cref="ISearchablePresentation.EditsModelElement"/>
        public bool EditsModelElement(Element modelElement)
        {
            // Returns true for any element, even null, so this presentation is offered every
            // element.
            return true;
        }

        /// <see cref="ISearchablePresentation.FindViewModelForModelElement"/>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var menuModel = modelElement as MenuModel;
            // For a non-MenuModel, the cast gives null. Any element other than this view model's
            // own model leaves Handled unchanged and findComplete uncalled.
            if (ReferenceEquals(menuModel, Model))
            {
                // An empty target leaves the request unhandled.
                if (! menuModel.Target.IsEmpty)
                {
                    ICommandEx command = VIDocumentMenuConfigurationCommands.ModifyOrRemoveMenuCommand;
	                PlatformVisual source = null;

	                if (options.Show)
	                {
		                // Switch to the Panel Editor tab in the document editors since the menu belongs to this view.
		                EditSite.SwitchToEditor(EditSite.ActiveEditors.OfType<IPanelEditorInfo>().FirstOrDefault());

		                // Only when Show is set is the command source looked up, after the editor
		                // switch. Otherwise source stays null, so Highlight alone flashes nothing.
		                source = PlatformVisual.CastToVisual(EditSite.CommandContentManager.FindCommandSource(command, true));
	                }

                    if (options.Highlight && source != null)
                    {
	                    DesignerNodeHelpers.FlashFrameworkElement(source, null);
                    }
	                // Set, with the callback invoked, even when no visual was found.
	                options.Handled = true;
                    DelegateHelpers.InvokeIfNotNull(findComplete, this);
                }
            }
        }
	}
}
