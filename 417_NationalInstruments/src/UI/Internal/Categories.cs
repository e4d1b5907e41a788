namespace NationalInstruments.UI.Internal
{
	/// <summary>The property-grid categories of properties (written new: declared nowhere in the tree).</summary>
	internal static class PropertyCategories
	{
		public const string Appearance = "Appearance";

		public const string Behavior = "Behavior";
	}

	/// <summary>The property-grid categories of events (written new: declared nowhere in the tree).</summary>
	internal static class EventCategories
	{
		public const string Action = "Action";

		public const string Appearance = "Appearance";
	}
}
