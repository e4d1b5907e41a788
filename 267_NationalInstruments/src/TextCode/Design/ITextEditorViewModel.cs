using System.ComponentModel;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.TextCode.SourceModel;
using IServiceProvider = System.IServiceProvider;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// Interface for the Text Code Editor View Model.  Implemented by Editor View Model and Node Document.
	/// </summary>
	public interface ITextEditorViewModel : IEditorPreferences, INotifyPropertyChanged, IQueryService
	{
		/// <summary>
		/// Provides language services
		/// </summary>
		ILanguageServiceProvider LanguageServiceProvider { get; }

		/// <summary>
		/// The <see cref="TextCodeContent"/> object associated with this view model instance.
		/// </summary>
		ITextCodeContent TextCodeContent { get; }
		
		/// <summary>
		/// The <see cref="TextCodeElement"/> object associated with this view model instance.
		/// </summary>
		ITextCodeElement TextCodeElement { get; }

		/// <summary>
		/// Gets the user settings associated with this context.
		/// </summary>
		EditorUserSettingsManager UserSettings { get; }

		/// <summary>
		/// Gets or sets the string that is selected in the text editor
		/// </summary>
		string SelectedText { get; set; }
	}
}
