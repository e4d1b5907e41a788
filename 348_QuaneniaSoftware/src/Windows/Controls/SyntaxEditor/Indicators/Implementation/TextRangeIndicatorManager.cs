using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation {
	/// <summary>
	/// Supports the management of a tagger that produces zero or more tags for text ranges.
	/// </summary>
	/// <typeparam name="TTagger"></typeparam>
	/// <typeparam name="TTag"></typeparam>
	internal class TextRangeIndicatorManager<TTagger, TTag> : ITextRangeIndicatorManager<TTagger, TTag> 
		where TTagger : class, ICollectionTagger<TTag> 
		where TTag : IIndicatorTag, new()
	{
		#region Member Variables

		private IIndicatorManager manager;

		#endregion

		#region Constructor/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="TextRangeIndicatorManager{TTagger, TTag}"/> class.
		/// </summary>
		/// <param name="manager">The manager being enhanced.</param>
		public TextRangeIndicatorManager(IIndicatorManager manager) {
			// Every operation forwards to this manager with the tagger and tag types, so it must
			// not be null.
			if (manager == null)
				throw new ArgumentNullException("manager");
			
			this.manager = manager;
		}
			
		#endregion

		#region Properties

		/// <summary>
		/// Gets the manager being enhanced.
		/// </summary>
		/// <value>The manager being enhanced.</value>
		internal IIndicatorManager Manager {
			get {
				return this.manager;
			}
		}
		
		#endregion

		#region Indexers

		/// <summary>
		/// Gets the <see cref="TagVersionRange{TTag}"/> object matching a specific identity tag.
		/// </summary>
		/// <param name="tag">The identity tag to find a matching instance for.</param>
		/// <value>The <see cref="TagVersionRange{TTag}"/>.</value>
		public TagVersionRange<TTag> this[TTag tag] {
			get {
				return this.Manager.GetInstance<TTagger, TTag>(tag);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a new indicator.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was added.</returns>
		public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange) {
			// Uses a fresh default tag, which the new() constraint on TTag makes possible.
			return this.Add(snapshotRange, new TTag());
		}
		
		/// <summary>
		/// Adds the specified indicator.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <param name="tag">A <see cref="IEditorTextMarkerTag"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was added.</returns>
		public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange, TTag tag) {
			return this.Manager.Add<TTagger, TTag>(snapshotRange, tag);
		}
		
		/// <summary>
		/// Clears all indicators.
		/// </summary>
		public void Clear() {
			this.Manager.Clear<TTagger, TTag>();
		}

		/// <summary>
		/// Finds the next <see cref="TagVersionRange{TTag}"/> after the specified <see cref="TextSnapshotOffset"/> according to the specified <see cref="ITagSearchOptions{TTag}"/>.
		/// </summary>
		/// <param name="snapshotOffset">A <see cref="TextSnapshotOffset"/> indicating the location to start the search.</param>
		/// <param name="options">The <see cref="ITagSearchOptions{TTag}"/> to apply when searching.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> instance that was found.</returns>
		public TagVersionRange<TTag> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options) {
			return this.Manager.FindNext<TTagger, TTag>(snapshotOffset, options);
		}

		/// <summary>
		/// Gets an enumerator to iterate through the markers being managed.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances() {
			return this.Manager.GetInstances<TTagger, TTag>();
		}
		
		/// <summary>
		/// Gets an enumerator to iterate through the indicators that match the specified <see cref="TextSnapshotRange"/>.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/> that will constrain the instances returned.</param>
		/// <returns>An enumerator that iterates through the indicators matching the specified <see cref="TextSnapshotRange"/>.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances(TextSnapshotRange snapshotRange) {
			// Only instances that match the given range are returned.
			return this.Manager.GetInstances<TTagger, TTag>(snapshotRange);
		}

	    /// <summary>
	    /// Removes the instance matching the specified tag.
	    /// </summary>
	    /// <param name="tag">An identity tag to find an instance for.  Instance properties other than the identity properties are ignored in determining a match.</param>
	    /// <returns><see langword="true"/> if an indicator was removed; otherwise, <see langword="false"/> to indicate no instance was found to remove.</returns>
	    public bool Remove(TTag tag) {
			// A match is found by the tag's identity, so other properties of the tag passed in are
			// ignored.
			return this.Manager.Remove<TTagger, TTag>(tag);
		}
		
		/// <summary>
		/// Removes all <see cref="TagVersionRange{TTag}"/> instances matching the specified predicate.
		/// </summary>
		/// <param name="match">A delegate that determines whether instances should be removed.</param>
		public int RemoveAll(Predicate<TagVersionRange<TTag>> match) {
			// Returns the number of instances that were removed.
			return this.Manager.RemoveAll<TTagger, TTag>(match);
		}
		
		/// <summary>
		/// Toggles an indicator.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was toggled.</returns>
		public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange) {
			// Uses a fresh default tag for the toggle. The result is the TagVersionRange that the
			// manager reports as toggled.
			return this.Toggle(snapshotRange, new TTag());
		}
		
		/// <summary>
		/// Toggles the specified indicator.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <param name="tag">A <see cref="IEditorTextMarkerTag"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was toggled.</returns>
		public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange, TTag tag) {
			return this.Manager.Toggle<TTagger, TTag>(snapshotRange, tag);
		}

		#endregion
	}
}
