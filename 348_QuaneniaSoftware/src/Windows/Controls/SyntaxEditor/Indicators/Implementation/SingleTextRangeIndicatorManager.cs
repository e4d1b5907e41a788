using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation {
	/// <summary>
	/// Supports the management of a tagger that produces at most a single tag.
	/// </summary>
	/// <typeparam name="TTagger"></typeparam>
	/// <typeparam name="TTag"></typeparam>
	internal class SingleTextRangeIndicatorManager<TTagger, TTag> : ISingleTextRangeIndicatorManager<TTagger, TTag> 
		where TTagger : class, ICollectionTagger<TTag> 
		where TTag : IIndicatorTag, new()
	{
		#region Member Variables

		private IIndicatorManager manager;

		#endregion

		#region Constructor/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="SingleTextRangeIndicatorManager{TTagger, TTag}"/> class.
		/// </summary>
		/// <param name="manager">The manager being enhanced.</param>
		public SingleTextRangeIndicatorManager(IIndicatorManager manager) {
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
		/// Clears all indicators.
		/// </summary>
		public void Clear() {
			this.Manager.Clear<TTagger, TTag>();
		}

		/// <summary>
		/// Gets the current <see cref="TagVersionRange{TTag}"/> instance.
		/// </summary>
		/// <returns>The current <see cref="TagVersionRange{TTag}"/>; otherwise, <see langword="null"/> if an instance does not exist.</returns>
		public TagVersionRange<TTag> GetInstance() {
			// Returns the first instance found, or null when none exists. At most one is expected
			// because SetInstance clears before adding.
			foreach (TagVersionRange<TTag> instance in this.Manager.GetInstances<TTagger, TTag>())
				return instance;
			return null;
		}
		
		/// <summary>
		/// Sets the current indicator instance to the specified text range.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <returns>The added <see cref="TagVersionRange{TTag}"/>.</returns>
		public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange) {
			return this.SetInstance(snapshotRange, new TTag());
		}

		/// <summary>
		/// Sets the current indicator instance to the specified text range and indicator type.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <param name="tag">A <see cref="IEditorTextMarkerTag"/>.</param>
		/// <returns>The added <see cref="TagVersionRange{TTag}"/>.</returns>
		public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange, TTag tag) {
			// Existing indicators are cleared before the add, which keeps at most one instance,
			// for example a single current-statement marker.
			this.Clear();
			return this.Manager.Add<TTagger, TTag>(snapshotRange, tag);
		}

		#endregion
	}
}
