/*
 * Supplies a shared visual factory that draws a command as its icon and caption without a separate
 * label, for the configuration pane. The static `ForConfigurationPane` instance is created lazily
 * on first access, and each call to `CreateVisual` builds a fresh shell content control around the
 * standard command content.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using Lazy = System.Lazy<NationalInstruments.SystemDiagram.Design.SmallCaptionedImageFactory>;

namespace NationalInstruments.SystemDiagram.Design;

internal sealed class SmallCaptionedImageFactory : VisualFactory
{
    /// <summary>
    /// The `Lazy` alias is built with its default constructor, so the single instance comes from
    /// the parameterless constructor on first read.
    /// </summary>
    public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

    /// <summary>
    /// The caption is drawn inside the command content itself, so the factory's own label is turned
    /// off.
    /// </summary>
    public SmallCaptionedImageFactory() => base.CreateLabel = false;

    protected override PlatformVisual CreateVisual()
    {
        ShellContentControl content = new();
        // The disabled indicator is kept, the margin is dropped, and 16 units separate the icon
        // from the text.
        FrameworkElement element = (FrameworkElement)content.CreateStandardCommandContent(omitDisabledIndicator: false, supportsMargin: false, _horizontalIconTextSpacing);
        // Left alignment keeps the icon and caption at the start of the pane rather than centred
        // in the available width.
        element.HorizontalAlignment = HorizontalAlignment.Left;
        content.Content = element;

        return content;
    }

    private const double _horizontalIconTextSpacing = 16;
    private static readonly Lazy _forConfigurationPane = new();
}
