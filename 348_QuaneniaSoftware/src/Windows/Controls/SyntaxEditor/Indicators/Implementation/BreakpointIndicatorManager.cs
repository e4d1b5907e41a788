using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation {
	/// <summary>
	/// Supports the management of breakpoint tags.
	/// </summary>
	internal class BreakpointIndicatorManager : TextRangeIndicatorManager<BreakpointIndicatorTagger, BreakpointIndicatorTag>, IBreakpointIndicatorManager {
		/// <summary>
		/// Initializes a new instance of the <see cref="BreakpointIndicatorManager"/> class.
		/// </summary>
		/// <param name="manager">The manager being enhanced.</param>
		public BreakpointIndicatorManager(IIndicatorManager manager) : base(manager) {}
		
		/// <summary>
		/// Toggles the enabled state of the breakpoint.
		/// </summary>
		/// <param name="tag">The tag for which to toggle the enabled state.</param>
		/// <returns><see langword="true"/> if the tag was found and was able to be updated; otherwise, <see langword="false"/>.</returns>
		public bool ToggleEnabledState(BreakpointIndicatorTag tag) {
			// The update happens only when the document has a registered BreakpointIndicatorTagger
			// and that tagger holds an instance matching the tag. Otherwise nothing changes and
			// false is returned.
			if (tag == null)
				throw new ArgumentNullException("tag");
			
			IEditorDocument document = this.Manager.Document;
			if (document != null) {
				// Get the tagger
				BreakpointIndicatorTagger tagger = null;
				if (document.Properties.TryGetValue<BreakpointIndicatorTagger>(typeof(BreakpointIndicatorTagger), out tagger)) {
					// Get the tag
					TagVersionRange<BreakpointIndicatorTag> tagVersionRange = tagger[tag];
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
