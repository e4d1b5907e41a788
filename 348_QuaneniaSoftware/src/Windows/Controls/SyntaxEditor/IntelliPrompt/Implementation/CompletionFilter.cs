namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	using System;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// Represents an <see cref="ICompletionFilter"/> that filters based on a predicate.
	/// </summary>
	public class CompletionFilter : ICompletionFilter, IKeyedObject
	{
		// Fields
		private CompletionFilterPredicate predicate;

		/// <summary>
		/// Initializes a new instance of the <see cref="CompletionFilter"/> class.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="predicate">A <see cref="CompletionFilterPredicate"/> instance.</param>
		public CompletionFilter(string key, CompletionFilterPredicate predicate)
		{
			// The key identifies the filter among keyed objects, so it is required. The predicate
			// may be null.
			if (key == null)
				throw new ArgumentNullException("key");

			this.Key = key;
			this.predicate = predicate;
		}

		/// <summary>
		/// Gets or sets the visual content to display.
		/// </summary>
		/// <value>An object instance that provides the display content.</value>
		public object Content { get; set; }

		/// <summary>
		/// Gets or sets a value indicating how the filter is displayed.
		/// </summary>
		/// <value>A <see cref="CompletionFilterDisplayMode"/>.</value>
		public CompletionFilterDisplayMode DisplayMode { get; set; }

		/// <summary>
		/// Determines whether to allow the filter to filter the specified completion item.
		/// </summary>
		/// <param name="session">A <see cref="ICompletionSession"/>.</param>
		/// <param name="item">An <see cref="ICompletionItem"/>.</param>
		/// <returns>
		/// <c>true</c> to allow the filter to filter the completion item; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool Filter(ICompletionSession session, ICompletionItem item)
		{
			// Without a predicate, no item is ever matched. Derived classes can override this to
			// replace the predicate check.
			return ((this.predicate != null) && this.predicate(session, item));
		}

		/// <summary>
		/// Gets or sets the name of the group to which the filter belongs.
		/// </summary>
		/// <value>The group name to which the filter belongs.</value>
		public string GroupName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the filter is active.
		/// </summary>
		/// <value>
		/// <c>true</c> if the filter is active; otherwise, <c>false</c>.
		/// </value>
		public bool IsActive { get; set; }

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <value>A string representing the key.</value>
		public string Key { get; private set; }

		/// <summary>
		/// Gets or sets the visual content to display in a tool tip for the item when the filter contains focus.
		/// </summary>
		/// <value>An object instance that provides the tool tip display content.</value>
		public object ToolTip { get; set; }
	}
}
