using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (the documents' tool bar commands are added with it; no part holds it): shows a command as a
    /// <see cref="ShellToolBarButton"/>.
    /// </summary>
    public class ShellToolBarButtonVisualFactory : ButtonBaseFactory<ShellToolBarButtonVisualFactory>
    {
        /// <summary>Gets the shared factory of tool bar buttons whose image is drawn in its own colours (not as a mask).</summary>
        public static ShellToolBarButtonVisualFactory NoMask { get; } = new ShellToolBarButtonVisualFactory { RenderImageAsMask = false };

        /// <summary>Gets the shared factory of tool bar buttons (image drawn as a mask).</summary>
        public static ShellToolBarButtonVisualFactory Factory { get; } = new ShellToolBarButtonVisualFactory();

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return CreateButton<ShellToolBarButton>(Large, RenderImageAsMask);
        }
    }
}
