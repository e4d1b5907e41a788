// Written new: the shell resources that 341's soft front panel launcher page names (their class is not in the tree).
// The tree gives no colors for the tiles: the system's window and control brushes stand for them.
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace NationalInstruments.Shell.Resources
{
    /// <summary>The launcher tiles' brushes and the keys of the action descriptor's brushes.</summary>
    public static class UIUtils
    {
        /// <summary>Gets the background of the tile window.</summary>
        public static Brush ActionTileWindowBackgroundTileBrush => SystemColors.WindowBrush;

        /// <summary>Gets the background of every other tile.</summary>
        public static Brush ActionTileWindowBackgroundAltTileBrush => SystemColors.ControlBrush;

        /// <summary>Gets the key of the action descriptor's border brush.</summary>
        public static ResourceKey ActionADescriptorBorderBrushKey { get; } = new ComponentResourceKey(typeof(UIUtils), "ActionADescriptorBorderBrush");

        /// <summary>Gets the key of the action descriptor's background brush.</summary>
        public static ResourceKey ActionADescriptorBackgroundBrushKey { get; } = new ComponentResourceKey(typeof(UIUtils), "ActionADescriptorBackgroundBrush");
    }

    /// <summary>A command shown as a button: the command, its text and its parameter.</summary>
    public class CommandViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="CommandViewModel"/> class.</summary>
        public CommandViewModel(ICommand command, string displayText, object parameter)
        {
            Command = command;
            DisplayText = displayText;
            Parameter = parameter;
        }

        /// <summary>Gets the command.</summary>
        public ICommand Command { get; }

        /// <summary>Gets the button's text.</summary>
        public string DisplayText { get; }

        /// <summary>Gets the command's parameter.</summary>
        public object Parameter { get; }
    }

    /// <summary>A shell resource found by its id, run through a converter when one is given.</summary>
    public class ShellResourceExtension : MarkupExtension
    {
        /// <summary>Gets or sets the resource's id.</summary>
        public string ResourceId { get; set; }

        /// <summary>Gets or sets the converter the resource runs through.</summary>
        public IValueConverter Converter { get; set; }

        /// <inheritdoc />
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var resource = Application.Current?.TryFindResource(ResourceId);
            return Converter != null ? Converter.Convert(resource, typeof(object), null, System.Globalization.CultureInfo.CurrentCulture) : resource;
        }
    }
}
