using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using System.Windows.Controls;
using System;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Media.TextFormatting;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	public partial class PathSelector
	{
		#region dependency properties

		/// <summary>
		/// Identifies the <see cref="Prompt"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PromptProperty = DependencyProperty.Register(
		    "Prompt",
		    typeof(string),
		    typeof(PathSelector),
		    new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="ButtonLabel"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ButtonLabelProperty = DependencyProperty.Register(
		    "ButtonLabel",
		    typeof(string),
		    typeof(PathSelector),
		    new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="BrowseOption"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BrowseOptionProperty = DependencyProperty.Register(
		    "BrowseOption",
		    typeof(BrowseOption),
		    typeof(PathSelector),
		    new PropertyMetadata(BrowseOption.ExistingFiles),
			DependencyPropertyCallbacks.IsValidEnum<BrowseOption>);

		/// <summary>
		/// Identifies the <see cref="PathParser"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PathParserProperty = DependencyProperty.Register(
		    "PathParser",
		    typeof(IPathParser),
		    typeof(PathSelector),
		    new PropertyMetadata(PathParserFactory.CreateOrGetPathParser(NIPathDisplayFormatter.Windows),
				PathParserChangedShim));
		
		/// <summary>
		/// Routes the static property callback to the instance that owns the value.
		/// </summary>
		private static void PathParserChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((PathSelector)d).OnPathParserChanged();
		}

		/// <summary>
		/// Identifies the <see cref="Path"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PathProperty = DependencyProperty.Register(
		    "Path",
		    typeof(NIPath),
		    typeof(PathSelector),
		    new PropertyMetadata(null, PathChangedShim));
		
		/// <summary>
		/// Passes the old and new Path to the overridable handler; both may be null.
		/// </summary>
		private static void PathChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            ((PathSelector)d).OnPathChanged((NIPath)e.OldValue, (NIPath)e.NewValue);
		}

		/// <summary>
		/// Override to process additional changes to the <see cref="Path"/> property.
		/// </summary>
		/// <param name="oldValue">
		/// The previous value of the <see cref="Path"/> property.
		/// </param>
		/// <param name="newValue">
		/// The new value of the <see cref="Path"/> property.
		/// </param>
		protected virtual void OnPathChanged(NIPath oldValue, NIPath newValue)
		{
            // Derived classes that override this and skip the base call also skip the text update
            // and the PathChanged event.
            OnPathChanged();
		}

        /// <summary>
        /// With no parser neither FormattedPath nor PathChanged is updated, so the text can lag
        /// behind Path.
        /// </summary>
        private void OnPathChanged()
        {
            if (PathParser != null)
            {
                // Cleared first so the FormattedPath change raised on the next line is not parsed
                // back into Path.
                _isUserInteractive = false;
                // Setting FormattedPath here reenters OnFormattedPathChanged, which does nothing
                // while Path is set and the flag is clear.
                FormattedPath = PathParser.ToString(Path);
                // PathChanged is raised only after FormattedPath already holds the new text.
                OnPathChanged(EventArgs.Empty);
            }
        }

		/// <summary>
		/// Identifies the <see cref="FormattedPath"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FormattedPathProperty = DependencyProperty.Register(
		    "FormattedPath",
		    typeof(string),
		    typeof(PathSelector),
		    new PropertyMetadata(null, FormattedPathChangedShim));
		
		/// <summary>
		/// Routes the static property callback to the instance whose text changed.
		/// </summary>
		private static void FormattedPathChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((PathSelector)d).OnFormattedPathChanged();
		}

		/// <summary>
		/// Identifies the <see cref="InteractionMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register(
		    "InteractionMode",
		    typeof(PathSelectorInteractionModes),
		    typeof(PathSelector),
		    new PropertyMetadata(PathSelectorInteractionModes.BrowseDialog |
		                         PathSelectorInteractionModes.TextInput |
		                         PathSelectorInteractionModes.AllowNullPathSelection),
			DependencyPropertyCallbacks.IsValidEnum<PathSelectorInteractionModes>);

		/// <summary>
		/// Identifies the <see cref="InitialDirectory"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InitialDirectoryProperty = DependencyProperty.Register(
		    "InitialDirectory",
		    typeof(string),
		    typeof(PathSelector),
		    new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="NotAPathText"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty NotAPathTextProperty = DependencyProperty.Register(
		    "NotAPathText",
		    typeof(string),
		    typeof(PathSelector),
		    new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="TextAlignment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register(
		    "TextAlignment",
		    typeof(TextAlignment),
		    typeof(PathSelector),
		    new PropertyMetadata(TextAlignment.Left),
			DependencyPropertyCallbacks.IsValidEnum<TextAlignment>);


		#endregion
	}
}
