using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation {
	/// <summary>
	/// Supports the management of a tagger that produces at most a single tag.
	/// </summary>
	internal class CurrentStatementIndicatorManager : SingleTextRangeIndicatorManager<CurrentStatementIndicatorTagger, CurrentStatementIndicatorTag>, ICurrentStatementIndicatorManager {

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentStatementIndicatorManager"/> class.
		/// </summary>
		/// <param name="manager">The manager being enhanced.</param>
		public CurrentStatementIndicatorManager(IIndicatorManager manager) : base(manager) {}
	}
}
