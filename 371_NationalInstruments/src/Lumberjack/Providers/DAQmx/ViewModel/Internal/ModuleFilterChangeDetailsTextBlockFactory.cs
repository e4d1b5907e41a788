/*
 * Creates static text visuals for the filter change table. Each visual carries its own WPF Style
 * of black Segoe UI text at size 12, and headers are also bold. The style is built when the
 * factory is created but applied only in Attach, once the visual exists, by assigning it to the
 * ShellTextBlock behind the visual.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Design;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    public class ModuleFilterChangeDetailsTextBlockFactory : StaticTextFactory
    {
        /// <summary>
        /// Set only by ForStyledText; a factory built any other way leaves it null, so Attach
        /// assigns a null style.
        /// </summary>
        private Style _style;
        public static ModuleFilterChangeDetailsTextBlockFactory ForTableHeader(string header)
        {
            // Headers differ from content only by this extra bold setter.
            var boldFontSetter = new Setter(Control.FontWeightProperty, FontWeights.Bold);
            return ForStyledText(header, boldFontSetter);
        }
        public static ModuleFilterChangeDetailsTextBlockFactory ForTableContent(string content)
        {
            return ForStyledText(content);
        }
        public static ModuleFilterChangeDetailsTextBlockFactory ForStyledText(string text, params Setter[] styleSetters)
        {
            // The style targets ShellTextBlock, which must match the control that Attach casts to.
            var style = new Style(typeof(ShellTextBlock));
            style.Setters.Add(new Setter(Control.ForegroundProperty, PlatformBrushes.NIBlack.Brush));
            style.Setters.Add(new Setter(Control.FontFamilyProperty, new FontFamily("Segoe UI")));
            style.Setters.Add(new Setter(Control.FontSizeProperty, (double)12));
            // Caller setters are appended after the three default setters; with none, only
            // foreground, font family and size are set.
            foreach (var styleSetter in styleSetters)
            {
                style.Setters.Add(styleSetter);
            }
            var factory = new ModuleFilterChangeDetailsTextBlockFactory
            {
                CreateLabel = false,
                TextVerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Left,
                Text = text,
                _style = style
            };
            return factory;
        }
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The cast assumes the visual's command source is a ShellTextBlock, and any other type
            // throws InvalidCastException. The style is set before base.Attach runs.
            var headerTextBlock = (ShellTextBlock)GetCommandSourceForVisual(visual);
            headerTextBlock.Style = _style;
            base.Attach(command, visual, context);
        }
    }
}
