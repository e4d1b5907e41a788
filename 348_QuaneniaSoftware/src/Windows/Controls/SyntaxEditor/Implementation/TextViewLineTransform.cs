namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	/// <summary>
	/// Represents a vertical transform for an <see cref="EditorViewLine"/>.
	/// </summary>
	internal struct TextViewLineTransform {
		/// <summary>
		/// The margins are assigned only in the constructor and exposed read-only, so a copy of
		/// this struct never changes after it is created.
		/// </summary>
		private double bottomMargin;
		private double topMargin;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewLineTransform"/> structure.
		/// </summary>
		/// <param name="topMargin">The top margin.</param>
		/// <param name="bottomMargin">The bottom margin.</param>
		public  TextViewLineTransform(double topMargin, double bottomMargin) {
			this.topMargin = topMargin;
			this.bottomMargin = bottomMargin;
    }

		/// <summary>
		/// Gets the view line bottom margin.
		/// </summary>
		/// <value>The view line bottom margin.</value>
		public double BottomMargin {
			get { return this.bottomMargin; }
		}

		/// <summary>
		/// Gets the view line top margin.
		/// </summary>
		/// <value>The view line top margin.</value>
		public double TopMargin {
			get { return this.topMargin; }
		}
	}

}
