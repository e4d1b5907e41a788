// Stand-in for MonoMac.AppKit (see MonoMac.csproj): a general pasteboard with no system pasteboard behind
// it, so it holds nothing.
namespace MonoMac.AppKit
{
    public class NSPasteboard
    {
        private static readonly NSPasteboard General = new NSPasteboard();

        public static string NSRtfType
        {
            get { return "public.rtf"; }
        }

        public static string NSStringType
        {
            get { return "public.utf8-plain-text"; }
        }

        public static NSPasteboard GeneralPasteboard
        {
            get { return General; }
        }

        /// <summary>
        /// Null: the pasteboard holds no string of any type.
        /// </summary>
        public string GetStringForType(string dataType)
        {
            return null;
        }
    }
}
