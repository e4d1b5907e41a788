/*
 * Holds one process-wide editor: only the first non-null Initialize call sticks, and GetInstance
 * returns null before that.
 */
using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.Lobby
{
    public class X3EditorWrapper
    {
        static IX3Editor X3Editor;

        public static void Initialize(IX3Editor editor)
        {
            if (X3Editor == null)
            {
                X3Editor = editor;
            }
        }

        public static IX3Editor GetInstance()
        {
            return X3Editor;
        }
    }
}
