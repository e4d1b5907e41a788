using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    /// <summary>
    /// Provides a TextBlock that dynamically resizes the font size in relation
    /// to the width of itself.
    /// </summary>
    public class AutoScaleTextBlock : TextBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyName">Name of the property whose value to display.</param>
        /// <param name="margin">Margin around the scale container.</param>
        public AutoScaleTextBlock(string propertyName, Thickness margin)
            : this(propertyName, margin, 3.0, 12.0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyName">Name of the property whose value to display.</param>
        /// <param name="margin">Margin around the scale container.</param>
        /// <param name="minFontSize">Minimum font size</param>
        /// <param name="maxFontSize">Maximum font size</param>
        public AutoScaleTextBlock(string propertyName, Thickness margin, double minFontSize, double maxFontSize)
        {
            // The short constructor passes 3 and 12 for these limits.
            MinFontSize = minFontSize;
            MaxFontSize = maxFontSize;

            Margin = margin;
            FontFamily = new FontFamily(LocalizedResources.DiagramFontFamily);
            VerticalAlignment = VerticalAlignment.Center;
            HorizontalAlignment = HorizontalAlignment.Center;
            // If the resource is missing or is not a PlatformColor, the foreground becomes
            // transparent.
            Foreground = new SolidColorBrush((Color)ResolveColor("NodeForeground100"));
            // NotifyOnTargetUpdated is required, or OnTargetUpdated is never raised when the bound
            // text changes.
            _binding = new Binding(propertyName) { NotifyOnTargetUpdated = true };
            Binding.AddTargetUpdatedHandler(this, OnTargetUpdated);
            SetBinding(TextProperty, _binding);
        }

        /// <summary>
        /// Called when the binding's output value has been updated.
        /// </summary>
        private void OnTargetUpdated(object sender, DataTransferEventArgs dataTransferEventArgs)
        {
            // TargetUpdated fires for every binding on this element, so only Text updates resize
            // the font.
            if (dataTransferEventArgs.Property.Name != TextProperty.Name)
            {
                return;
            }

            // The font drops 2 points per character after the first, counting at most 8
            // characters, and never goes below MinFontSize. With the defaults: 1 character gives
            // 12, 4 give 6, and 6 or more give 3. Empty text gives a delta of -1, so the size is
            // 14, above MaxFontSize.
            var deltaSize = Math.Min(Text.Length, 8) - 1;
            FontSize = Math.Max(MinFontSize, MaxFontSize-(deltaSize * 2));
        }

        private double MinFontSize { get; set; }
        private double MaxFontSize { get; set; }

        /// <summary>
        /// Resolves a platform color from the resource dictionary.
        /// If the platform color does not exist, a transparent platform color is returned.
        /// </summary>
        /// <param name="color">Name of the color.</param>
        /// <returns>The platform color associated with the specified name.</returns>
        private PlatformColor ResolveColor(string color)
        {
            var platformColor = TryFindResource(color) as PlatformColor?;
            return platformColor ?? PlatformColor.FromArgb(0, 0, 0, 0);
        }

        /// <summary>
        /// Binding for the text property.
        /// </summary>
        private readonly Binding _binding;
    }
}
