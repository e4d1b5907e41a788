using System;
using System.Text;
#if SILVERLIGHT
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
#else //WPF
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Editing tool which places a text on the grid, scales it if needed
    /// Doesn't change the original font, only allows to sacle it.
    /// </summary>
    public class TextTool : ToolBase
    {
        private StringBuilder message;
        private int x;
        private int y;

        /// <summary>
        /// Overriding the parent method in order to apply tool operation for mouse tap event
        /// (mouse clicked and released within grid area)
        /// </summary>
        public override void GridTapped(IToolContext context)
        {
            if (message != null)
            {
                Aborted(context);
            }
            message = new StringBuilder(string.Empty);

            x = context.CursorX;
            y = context.CursorY;

            using (context.PreviewGrid.Suspend())
            {
                context.PreviewGrid.SetAll(PixelState.Off);
                Draw(context.PreviewGrid, PixelState.On, (int)context.TextSize, true);
            }
        }

        /// <summary>
        /// Overriding the parent method in order to implement handler for keyboard input while typing text
        /// </summary>
        /// <param name="context">interface to the context of that tool to use some grid properties</param>
        /// <param name="key">key entered</param>
        public override void KeyTyped(IToolContext context, string key)
        {
            if (message == null) return;
            if ("\r" == key)
            {
                Commit(context);
                return;
            }
            else
            {
                switch (key)
                {
                    case "\b":
                        if (message.Length > 0)
                            message = message.Remove(message.Length - 1, 1);
                        break;
                    case "\t": // Ignore tabs
                        break;
                    default:
                        message.Append(key);
                        break;
                }
            }

            using (context.PreviewGrid.Suspend())
            {
                context.PreviewGrid.SetAll(PixelState.Off);
                Draw(context.PreviewGrid, PixelState.On, (int)context.TextSize, true);
            }
        }

        public override void Aborted(IToolContext context)
        {
            if (message != null && !String.IsNullOrWhiteSpace(message.ToString()))
                Commit(context);
        }

        /// <summary>
        /// Draws the current text on the grid.
        /// </summary>
        /// <param name="grid">grid to modify</param>
        /// <param name="color">the pixel state, which allows to change a pixel value to required</param>
        /// <param name="textSize">size of the text</param>
        /// <param name="includePrompt">for writing text from keyboard</param>
        private void Draw(PixelGrid grid, PixelState color, int textSize, bool includePrompt)
        {
            grid.DrawString(message + (includePrompt ? "_" : String.Empty), x, y, textSize, 3, 0.2589, color);
        }

        private void Commit(IToolContext context)
        {
            var editableGrid = context.BeginEdit();
            Draw(editableGrid, context.SelectedColor, (int) context.TextSize, false);
            context.CompleteEdit();

            Reset(context);
        }

        private void Reset(IToolContext context)
        {
            if (message != null)
            {
                message = null;
                context.PreviewGrid.SetAll(PixelState.Off);
            }
        }
    }
}
