using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.Plugins.Utility
{
	/// <summary>
	/// Represents hit in palette.
	/// </summary>
	public class PaletteHitViewModel : HitViewModel
	{
		#region Fields

		private readonly ICompositionHost _host;
		#endregion

		#region Property
		/// <summary>
		/// Gets the palette docked editor.
		/// </summary>
		private DocumentEditControl CorrespondingEditor
		{
			get 
            {
				object paletteBase;
				// The palette is found by matching the hit's PaletteIdentifier against the editors
				// contained in the guessed edit site; with no host or no identifier there is no
				// editor.
				if (_host != null  &&  Hit.Properties.TryGetValue(FieldName.PaletteIdentifier, out paletteBase))
				{
					var editSite = DocumentEditSite.GuessEditSite(_host);
					DocumentEditControl tempDocumentEditor = editSite != null ? editSite.EditControl : null;

					return tempDocumentEditor != null ? tempDocumentEditor.ContainedEditControls.FirstOrDefault(editor => editor.EditorInfo.PaletteIdentifier == paletteBase as string) : null;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the corresponding item in palette.
		/// </summary>
		internal IPaletteItemViewModel PaletteItemViewModel
		{
			get
			{
				object groupId;
				// A missing groupId leaves it null, and the lookup then relies on the Target
				// alone.
				Hit.Properties.TryGetValue("groupId", out groupId);
				// This is resolved on every read, so Title and Icon each walk the editor tree
				// again rather than caching.
				IPaletteViewModel paletteViewModel = GetDockedPaletteViewModel(CorrespondingEditor);
				return paletteViewModel != null ? paletteViewModel.GetPaletteItemViewModelFromUniqueId(groupId as string, (Hit.Target as string)) : null;
			}
		}

		/// <summary>
		/// Gets whether the hit is a palette item that is placed (a leaf), not a palette category: the palette index
		/// marks the leaves.
		/// </summary>
		internal bool IsPaletteLeafHit => Hit.Properties.ContainsKey(FieldName.IsPaletteLeaf);

		/// <summary>
		/// Title.
		/// </summary>
		public override string Title
		{
			get
			{
				// Palette hits can arrive without a title; the palette item's own name is used
				// then, or an empty string when the item cannot be found.
				if (string.IsNullOrEmpty(this.Hit.Title))
				{
					return PaletteItemViewModel == null ? string.Empty : PaletteItemViewModel.Name;
				}

				return this.Hit.Title;
			}
		}

        /// <summary>
        /// Gets the icon for this hit view model.
        /// </summary>
        public override ImageSource Icon
        {
            get { return PaletteItemViewModel == null ? null : PaletteItemViewModel.Image; }
        }
		#endregion
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PaletteHitViewModel"/> class.
		/// </summary>
		/// <param name="hit">
		///     Search result to wrap.
		/// </param>
		/// <param name="categoryViewModel">
		///     The view model for the result's <see cref="ICategory"/>.
		/// </param>
		/// <param name="host">Composition Host</param>
		public PaletteHitViewModel(IHit hit, ICategoryViewModel categoryViewModel, ICompositionHost host) : base(hit, categoryViewModel)
		{
			_host = host;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets the DockedPaletteViewModel.
		/// </summary>
		/// <param name="editControl">The document edit control</param>
		/// <returns>The DockedPaletteViewModel</returns>
		private static IPaletteViewModel GetDockedPaletteViewModel(DocumentEditControl editControl)
		{
			return (editControl != null  &&  editControl.Designer != null  &&  editControl.Designer.ViewModel != null) ? editControl.Designer.ViewModel.DockedPaletteViewModel : null;
		}
		#endregion
	}

    /// <summary>
    /// Checks if the text is trimmed.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(TextBlock), typeof(Boolean))]
    public class CheckTextTrimInTextBlock : IValueConverter
    {
        /// <summary>
        ///   Converts a value.
        /// </summary>
        /// <remarks>
        ///   This method is used to check if the text in textblock is trimmed.
        /// </remarks>
        /// <returns>
        ///   If the text is trimmed, returns true; otherwise, returns false.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter expects the bound value to be the TextBlock itself; any other value
            // throws a NullReferenceException on the next line.
            TextBlock textBlock = value as TextBlock;
            Typeface typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);
            FormattedText formattedText = new FormattedText(textBlock.Text, culture, textBlock.FlowDirection, typeface, textBlock.FontSize, textBlock.Foreground, null, TextOptions.GetTextFormattingMode(textBlock));
            // With no MaxWidth set it is infinity, so this is never true and text is never
            // reported as trimmed.
            if (formattedText.Width > textBlock.MaxWidth)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///   Converting back is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
