using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation
{
	/// <summary>
	/// Supports the management of a tagger that produces zero or more tags for lines.
	/// </summary>
	/// <typeparam name="TTagger"></typeparam>
	/// <typeparam name="TTag"></typeparam>
	internal class LineIndicatorManager<TTagger, TTag> : ILineIndicatorManager<TTagger, TTag> 
		where TTagger : class, ICollectionTagger<TTag> 
		where TTag : IIndicatorTag, new()
	{
		#region Member Variables

		private IIndicatorManager manager;

		#endregion

		#region Constructor/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="LineIndicatorManager{TTagger, TTag}"/> class.
		/// </summary>
		/// <param name="manager">The manager being enhanced.</param>
		public LineIndicatorManager(IIndicatorManager manager) {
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
		/// <param name="snapshotLine">A <see cref="ITextSnapshotLine"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was added.</returns>
		public TagVersionRange<TTag> Add(ITextSnapshotLine snapshotLine) {
			// Uses a fresh default tag, which the new() constraint on TTag makes possible.
			return this.Add(snapshotLine, new TTag());
		}
		
		/// <summary>
		/// Adds the specified indicator.
		/// </summary>
		/// <param name="snapshotLine">A <see cref="ITextSnapshotLine"/>.</param>
		/// <param name="tag">A <see cref="IEditorTextMarkerTag"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was added.</returns>
		public TagVersionRange<TTag> Add(ITextSnapshotLine snapshotLine, TTag tag) {
			return this.Manager.Add<TTagger, TTag>(snapshotLine, tag);
		}
		
		/// <summary>
		/// Clears all indicators.
		/// </summary>
		public void Clear() {
			this.Manager.Clear<TTagger, TTag>();
		}
		
		/// <summary>
		/// Finds the next <see cref="TagVersionRange{TTag}"/> after the specified <see cref="TextSnapshotLine"/> according to the specified <see cref="ITagSearchOptions{TTag}"/>.
		/// </summary>
		/// <param name="snapshotLine">A <see cref="ITextSnapshotLine"/> indicating the location to start the search.</param>
		/// <param name="options">The <see cref="ITagSearchOptions{TTag}"/> to apply when searching.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> instance that was found.</returns>
		public TagVersionRange<TTag> FindNext(ITextSnapshotLine snapshotLine, ITagSearchOptions<TTag> options) {
			// The search starts from the given line, and what counts as a match is decided by the
			// options.
			return this.Manager.FindNext<TTagger, TTag>(snapshotLine, options);
		}

		/// <summary>
		/// Gets an enumerator to iterate through the markers being managed.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances() {
			return this.Manager.GetInstances<TTagger, TTag>();
		}
		
		/// <summary>
		/// Gets an enumerator to iterate through the indicators that match the specified <see cref="TextSnapshotLine"/>.
		/// </summary>
		/// <param name="snapshotLine">A <see cref="ITextSnapshotLine"/> that will constrain the instances returned.</param>
		/// <returns>An enumerator that iterates through the indicators matching the specified <see cref="ITextSnapshotLine"/>.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances(ITextSnapshotLine snapshotLine) {
			return this.Manager.GetInstances<TTagger, TTag>(snapshotLine);
		}

	    /// <summary>
	    /// Removes the instance matching the specified tag.
	    /// </summary>
	    /// <param name="tag">An identity tag to find an instance for.  Instance properties other than the identity properties are ignored in determining a match.</param>
	    /// <returns><see langword="true"/> if an indicator was removed; otherwise, <see langword="false"/> to indicate no instance was found to remove.</returns>
	    public bool Remove(TTag tag) {
			return this.Manager.Remove<TTagger, TTag>(tag);
		}
		
		/// <summary>
		/// Removes all <see cref="TagVersionRange{TTag}"/> instances matching the specified predicate.
		/// </summary>
		/// <param name="match">A delegate that determines whether instances should be removed.</param>
		public int RemoveAll(Predicate<TagVersionRange<TTag>> match) {
			return this.Manager.RemoveAll<TTagger, TTag>(match);
		}
		
		/// <summary>
		/// Toggles an indicator.
		/// </summary>
		/// <param name="snapshotLine">A <see cref="ITextSnapshotLine"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was toggled.</returns>
		public TagVersionRange<TTag> Toggle(ITextSnapshotLine snapshotLine) {
			// Uses a fresh default tag for the toggle. The result is the TagVersionRange that the
			// manager reports as toggled.
			return this.Toggle(snapshotLine, new TTag());
		}
		
		/// <summary>
		/// Toggles the specified indicator.
		/// </summary>
		/// <param name="snapshotLine">A <see cref="ITextSnapshotLine"/>.</param>
		/// <param name="tag">A <see cref="IEditorTextMarkerTag"/>.</param>
		/// <returns>The <see cref="TagVersionRange{TTag}"/> that was toggled.</returns>
		public TagVersionRange<TTag> Toggle(ITextSnapshotLine snapshotLine, TTag tag) {
			return this.Manager.Toggle<TTagger, TTag>(snapshotLine, tag);
		}
		
		#endregion

	}
}
