using System.ComponentModel;
using System.Diagnostics;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Starts the programs the conversion hands its results to: the file browser, an installed tool, the converted project.
    /// </summary>
    internal static class ProcessHelpers
    {
        // The code Windows gives when the user declines the elevation a program asks for.
        private const int ErrorCancelled = 1223;

        /// <summary>
        /// Opens <paramref name="path"/> in the file browser; with <paramref name="selectItem"/>, opens its folder with it selected.
        /// </summary>
        public static void LaunchLocationInExplorer(string path, bool selectItem)
        {
            Process.Start("explorer.exe", selectItem ? "/select,\"" + path + "\"" : "\"" + path + "\"");
        }

        /// <summary>
        /// Starts the program at <paramref name="path"/>; a declined elevation prompt is not an error.
        /// </summary>
        public static void LaunchLocationAndIgnorePrivilegeEscalation(string path)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Win32Exception e) when (e.NativeErrorCode == ErrorCancelled)
            {
            }
        }

        /// <summary>
        /// Opens the converted project through the program its file type is registered to; false when it can't be started.
        /// </summary>
        public static bool TryLaunchProjectInLabVIEW(string projectPath)
        {
            try
            {
                Process.Start(new ProcessStartInfo(projectPath) { UseShellExecute = true });
                return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
    }
}
