using System.Collections.Generic;
using System.ComponentModel;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;

namespace NationalInstruments.ConfigurationUI.Controls
{
    /// <summary>
    /// Provides a Squiggle marker for formula errors
    /// </summary>
    public class ErrorSquiggler : TaggerBase<ISquiggleTag>
    {
        private readonly IFormulaDataService _dataService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorSquiggler"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public ErrorSquiggler(ICodeDocument document)
            : base("ErrorSquiggler", null, document, true)
        {
            // The language of the document must implement IServiceLocator and supply an
            // IFormulaDataService; otherwise construction throws.
            _dataService = ((IServiceLocator) Document.Language).GetService<IFormulaDataService>();
            _dataService.PropertyChanged += OnDataChanged;
        }

        private void OnDataChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only changes to Errors redraw squiggles. The whole snapshot is reported as changed
            // because any error may have moved.
            if (args.PropertyName == "Errors")
            {
                OnTagsChanged(new TagsChangedEventArgs(new TextSnapshotRange(Document.CurrentSnapshot, Document.CurrentSnapshot.SnapshotRange)));
            }
        }

        /// <summary>Called when the tagger is closed due to no external references.</summary>
        protected override void OnClosed()
        {
            // Unsubscribing lets the data service stop holding a reference to this closed tagger.
            _dataService.PropertyChanged -= OnDataChanged;
            base.OnClosed();
        }

        /// <summary>Gets the tags.</summary>
        /// <param name="snapshotRanges">The snapshot ranges.</param>
        /// <param name="parameter">Optional parameter.</param>
        /// <returns>
        /// An enumeration of <see cref="T:QuaneniaSoftware.Text.Tagging.TagSnapshotRange`1" />.
        /// </returns>
        public override IEnumerable<TagSnapshotRange<ISquiggleTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            // The requested ranges are ignored. Every current error is returned against the
            // current snapshot.
            foreach (var d in _dataService.Errors)
            {
                // StopIndex is inclusive but the range end is exclusive, so StartIndex 3 and
                // StopIndex 5 tag characters 3 to 5 as range 3..6.
                yield return new TagSnapshotRange<ISquiggleTag>(new TextSnapshotRange( Document.CurrentSnapshot, d.StartIndex, d.StopIndex + 1), new SquiggleTag());
            }
        }
    }
}
