using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using static NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.ContentIndexPluginSupport;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The base class of the document content hit action plugin and project content hit action plugin.
    /// It contains the common code for the functionality of searching contents and showing them in the search result window.
    /// </summary>
    public abstract class ContentActionPlugin : HitActions
    {
        /// <summary>
        /// Set after HighlightElement runs, even when no element or document was given.
        /// </summary>
        internal bool IsActionCompleted { get; set; }

        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Highlights the element that is found by the find element service.
        /// We select the item for DiagramElement, since we cannot flash something in the diagram, otherwise nothing will be flashed.
        /// 
        /// We first try to find the model element without showing any error messages, then if we fail, we will find the model element again with error messages
        /// being displayed.
        /// </summary>
        protected void HighlightElement(NationalInstruments.Shell.Document document, Element element, IHit hit)
        {
            if (element != null && document != null)
            {
                // First lookup runs without options enabled; the callback retries with all three
                // set only when no message error was shown.
                var options = new FindViewModelOptions(false, false, false);
                document.FindViewModelForModelElement(element, options,
                    (designerItem) =>
                        {
                            if (!ShowFindViewModelErrorInfo(options))
                            {
                                var option = new FindViewModelOptions(true, true, true);
                                // The stored text range is attached only to the retry, so text
                                // selection applies on the second lookup.
                                if (hit.Properties.TryGetValue(FieldName.TextLocation, out var textRange))
                                {
                                    AttachTextRangeToOptions((ITextOffsetRange)textRange, option);
                                }
                                document.FindViewModelForModelElement(element, option, null);
                            }
                        });
            }

            this.IsActionCompleted = true;
        }

        /// <summary>
        /// Show the dialog of the error info attached to the options.
        /// </summary>
        /// <returns> Return whether the error info is shown. </returns>
        protected bool ShowFindViewModelErrorInfo(FindViewModelOptions options)
        {
            // Only the first error info is considered, and only the Message type is shown; others
            // fall through to the retry.
            FindViewModelErrorInfo errorInfo = options.QueryService<FindViewModelErrorInfo>().FirstOrDefault();
            if (errorInfo?.ErrorType == ErrorType.Message)
            {
                // Shows the tag depends, unreferenced element or unsupported elements error message
                NIMessageBox.Show(errorInfo.Info);
                return true;
            }

            return false;
        }

        private void AttachTextRangeToOptions(ITextOffsetRange range, FindViewModelOptions option)
        {
            option.AttachService(new TextSelectionCollection(range));
        }
    }
}
