using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.Text.Outlining;

namespace NationalInstruments.Restricted.TextCode.Text.Outlining
{
    /// <summary>
    /// Creates instances of <see cref="TextCodeOutliningSource"/>.
    /// </summary>
    internal class TextCodeOutliner : IOutliner
    {
        /// <summary>
        /// Kept only to be exposed through OutliningProvider. Source building below does not use
        /// it.
        /// </summary>
        private IOutliningProvider _outliningProvider;

        /// <summary>
        /// Gets the outlining provider.
        /// </summary>
        public IOutliningProvider OutliningProvider {get { return _outliningProvider; }}

        /// <summary>
        /// Initializes an instance of the <see cref="TextCodeOutliner"/> class.
        /// </summary>
        public TextCodeOutliner(IOutliningProvider outliningProvider)
        {
            _outliningProvider = outliningProvider;
        }

        /// <summary>
        /// Returns the outlining source for the given snapshot.
        /// </summary>
        /// <param name="snapshot">The snapshot.</param>
        /// <returns>The outlining source.</returns>
        public IOutliningSource GetOutliningSource(ITextSnapshot snapshot)
        {
            // Only TextCodeEditorDocument instances get outlining. For any other document this
            // returns null, and no regions are shown.
            var document = snapshot.Document as TextCodeEditorDocument;

            if (document != null)
            {
                // The nodes are refreshed before they are read so the source reflects the content
                // at this idle point. A null node list is treated as having no regions.
                document.TextCodeContentDocument.UpdateOutliningNodes();
                var outliningNodes = document.TextCodeContentDocument.OutliningNodes ?? Enumerable.Empty<TextCodeOutliningNode>();

                return new TextCodeOutliningSource(snapshot, outliningNodes);
            }

            return null;
        }

        /// <summary>
        /// Gets the trigger that indicates when the Outliner's GetOutliningSource method will be called.
        /// This can be controlled by using a combination of <see cref="AutomaticOutliningUpdateTrigger"/> flags.
        /// </summary>
        /// <value>What triggers updates to the outlining sources.</value>
        public AutomaticOutliningUpdateTrigger UpdateTrigger
        {
            // We must use the StartEditorIdle flag here so that we get updates as the document is 'finalized' at various 
            // points when the background thread is not doing anything
            get { return AutomaticOutliningUpdateTrigger.StartEditorIdle; }
        }
    }
}
