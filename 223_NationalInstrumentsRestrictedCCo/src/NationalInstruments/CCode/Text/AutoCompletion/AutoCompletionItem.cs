/*
 * Holds one completion entry: the label shown in the list, the text inserted on commit, an
 * optional description and an icon.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.CCode.Text.AutoCompletion
{
	public class AutoCompletionItem : ITextCodeAutoCompletionItem
	{
		public string Name { get; set; }
		public string AutoCompleteText { get; set; }
		public string Description { get; set; }
		public ImageSource ImageSource { get; set; }
	}
}
