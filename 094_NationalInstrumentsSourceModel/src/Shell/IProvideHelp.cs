using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// An extension implements this interface to provide help.
	/// </summary>
	public interface IProvideHelp
	{
		/// <summary>
		/// Gets a value indicating whether help is available.
		/// </summary>
		bool IsHelpAvailable { get; }

		/// <summary>
		/// Gets the folder containing the table of contents.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TOC", Justification = "TODO")]
		string TOCFolder { get; }

		/// <summary>
		/// Gets the name of the file that contains the table of contents.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TOC", Justification = "TODO")]
		string TOCFile { get; }

		/// <summary>
		/// Gets the folder that contains the index files.
		/// </summary>
		string IndexFolder { get; }

		/// <summary>
		/// Shows the table of contents.
		/// </summary>
		/// <param name="owner">Active window to show help from.</param>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TOC", Justification = "TODO")]
		void ShowTOC(DependencyObject owner);

		/// <summary>
		/// Shows the help for the provided topic.
		/// </summary>
		/// <param name="owner">Active window to show help from.</param>
		/// <param name="topic">Topic that was selected.</param>
		void ShowTopic(DependencyObject owner, string topic);
	}
}
