using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation {
	/// <summary>
	/// Supports the management of bookmark tags.
	/// </summary>
	internal class BookmarkIndicatorManager : LineIndicatorManager<BookmarkIndicatorTagger, BookmarkIndicatorTag>, IBookmarkIndicatorManager {

		/// <summary>
		/// Initializes a new instance of the <see cref="BookmarkIndicatorManager"/> class.
		/// </summary>
		/// <param name="manager">The manager being enhanced.</param>
		public BookmarkIndicatorManager(IIndicatorManager manager) : base(manager) {}
		
		/// <summary>
		/// Toggles the enabled state of the bookmark.
		/// </summary>
		/// <param name="tag">The tag for which to toggle the enabled state.</param>
		/// <returns><see langword="true"/> if the tag was found and was able to be updated; otherwise, <see langword="false"/>.</returns>
		public bool ToggleEnabledState(BookmarkIndicatorTag tag) {
			// Succeeds only when the document has a registered BookmarkIndicatorTagger and that
			// tagger holds an instance matching the tag. Otherwise false is returned with no
			// change.
			if (tag == null)
				throw new ArgumentNullException("tag");
			
			IEditorDocument document = this.Manager.Document;
			if (document != null) {
				// Get the tagger
				BookmarkIndicatorTagger tagger = null;
				if (document.Properties.TryGetValue<BookmarkIndicatorTagger>(typeof(BookmarkIndicatorTagger), out tagger)) {
					// Get the tag
					TagVersionRange<BookmarkIndicatorTag> tagVersionRange = tagger[tag];
					if (tagVersionRange != null) {
						// Update
						tagVersionRange.Tag.IsEnabled = !tagVersionRange.Tag.IsEnabled;
						tagger.RaiseTagsChanged(new TagsChangedEventArgs(tagVersionRange.VersionRange.Translate(document.CurrentSnapshot)));
						return true;
					}
				}
			}

			return false;
		}
	}
}
