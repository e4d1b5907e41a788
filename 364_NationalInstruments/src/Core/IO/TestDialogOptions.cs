using System.Diagnostics;

namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Represents options for the file or folder dialog.
	/// </summary>
	[DebuggerDisplay("{Filter}, {InitialDirectory}, {Multiselect}")]
	internal sealed class TestDialogOptions
	{
		/// <summary>
		/// Creates a new instance of the <see cref="TestDialogOptions"/> class with the specified property values.
		/// </summary>
		public TestDialogOptions(string filter, string initialDirectory, bool multiselect)
		{
			// Values are stored as given, with no null checks, and the getter-only properties keep
			// them fixed afterwards.
			Filter = filter;
			InitialDirectory = initialDirectory;
			Multiselect = multiselect;
		}

		/// <summary>
		/// Gets the filter that determines the types of files displayed by the dialog.
		/// </summary>
		public string Filter { get; }

		/// <summary>
		/// Gets the initial directory displayed by the dialog.
		/// </summary>
		public string InitialDirectory { get; }

		/// <summary>
		/// Gets a value determining whether or not the dialog allows multiple selections.
		/// </summary>
		public bool Multiselect { get; }
	}
}
