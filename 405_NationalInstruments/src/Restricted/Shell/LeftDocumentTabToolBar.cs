using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// Represents the toolbar which is docked on the left side of the document tabs.
    /// </summary>
    public class LeftDocumentTabToolBar : Control, ICommandSourceLocator
    {
        private VisualRecycler? _visualRecycler;

        /// <summary>
        /// Initializes a new instance of the <see cref="LeftDocumentTabToolBar"/> class.
        /// </summary>
        public LeftDocumentTabToolBar() : base()
        {
            // Setting the key per instance lets the default style for this type be found without a
            // static override.
            DefaultStyleKey = typeof(LeftDocumentTabToolBar);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var studioWindow = VisualTreeWalker.FindAncestorOfType<StudioWindow>(this);
            if (null != studioWindow) // We might not be inside a studio window when designed, etc.
            {
                // Registration happens even when there is no toolbar content, in which case
                // FindCommandSource returns null.
                studioWindow.CommandContentManager.RegisterCommandSourceLocator(this);
                var panel = GetTemplateChild("PART_Panel") as Panel;
                var rootCommandContent = PushedViewHelpers.GetLeftDocumentTabToolBarContent(studioWindow.CommandContentManager);
                if (rootCommandContent != null)
                {
                    _visualRecycler = new VisualRecycler(rootCommandContent.Command.UniqueId);
                    // The template must supply PART_Panel as a Panel whenever toolbar content
                    // exists, or this throws.
                    var collectionArranging = new NationalInstruments.Design.CollectionOrderVisualCollectionProvider(panel!.Children);
                    _visualRecycler.PopulateVisuals(collectionArranging, rootCommandContent.Content, studioWindow.CommandContentManager.ApplicationContext);
                }
            }
        }

        /// <inheritdoc />
        public ICommandSourceEx? FindCommandSource(ICommandEx command, DocumentEditSite? editSite, bool show)
        {
            return _visualRecycler?.FindCommandSource(command, show);
        }
    }
}
