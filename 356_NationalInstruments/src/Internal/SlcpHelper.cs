/*
 * Sends a version and serial number to the native NISlcpLibDll library, but only when the current
 * call stack shows a caller from an installer-builder namespace, a known designer or serialization
 * host, or the license manager or license compiler. SendSlcpData is the entry point. It runs the
 * stack checks, then SendSlcpDataByTap clears the shared enableSendSlcpData flag before doing any
 * work. After that, every check here returns false and no later call sends anything. The version
 * is the registry subkey name with the largest numeric value, and the serial number comes from two
 * native calls through DallaZo, one for the count and one to fill buffers allocated here.
 * Exceptions are swallowed at both levels.
 */
using Microsoft.Win32;
using NationalInstruments.Restricted;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.Internal
{
    [SecuritySafeCritical]
    internal static class SlcpHelper
    {
        internal const string MstudioRegistryPath = @"SOFTWARE\National Instruments\Measurement Studio";
        /// <summary>
        /// The {0} placeholder is filled with the version subkey name chosen by
        /// GetLatestMstudioSerialNumberPathInRegistry.
        /// </summary>
        internal const string MstudioSerialNumberRegistryPath = @"SOFTWARE\National Instruments\Measurement Studio\{0}\User Info";
        internal const string SerialNumberRegistryValue = "SerialNumber";
        internal const string ClientName = "MStudio";
        /// <summary>
        /// Passed verbatim as the uid argument of TAPSaveDataValidated.
        /// </summary>
        internal const string MStudioUid = @"\Z^dKS^";

        /// <summary>
        /// Matched as a substring of each calling type's full name, so any namespace containing it
        /// counts.
        /// </summary>
        internal const string InstallerBuilderNameSpace = "NationalInstruments.InstallerBuilder";

        /// <summary>
        /// Every check method tests this first, which makes them all cheap no-ops once sending has
        /// been disabled.
        /// </summary>
        private static bool IsEnabledSendSlcpData { get { return enableSendSlcpData; } }

        /// <summary>
        /// Returns the name of the subkey that parses as the largest double, skipping names that do
        /// not parse as numbers. For example, subkeys "9.0", "10.5" and "Common" give "10.5". It
        /// returns an empty string when no name parses to a value above zero.
        /// </summary>
        private static string GetLatestMstudioSerialNumberPathInRegistry()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(SlcpHelper.MstudioRegistryPath);
            string[] subKeyNames = key.GetSubKeyNames();
            string largestVersion = string.Empty;
            double max = 0;
            foreach (string subKeyName in subKeyNames)
            {
                double v = 0;
                // Only a strictly larger value replaces the current one, so on ties the first name
                // seen wins, and because max starts at 0, zero or negative numbers never win.
                if (double.TryParse(subKeyName, out v) && max < v)
                {
                    max = v;
                    largestVersion = subKeyName;
                }
            }
            return largestVersion;
        }

        internal static void SendSlcpData()
        {
            try
            {
                if (IsEnabledSendSlcpData)
                {
                    // The designer and license-manager stack walk runs only when the
                    // installer-builder walk finds nothing.
                    if (HasCalledBySeralInstallerAssistant() || HasCalledByVSDesignDialogIncludePunch())
                    {
                        SendSlcpDataByTap();
                    }
                }
            }
            catch (Exception)
            {
                // To avoid any exception when send TAP enabled UA, no matter what the exception is, don't propage the exception out
            }
        }

        /// <summary>
        /// Send SLCP data to TAP, by communicating with TAP DLLs.
        /// </summary>
        private static void SendSlcpDataByTap()
        {
            if (IsEnabledSendSlcpData)
            {
                // The flag is cleared before the attempt, so an empty version, an absent native
                // component or an exception still leaves sending disabled for the rest of the
                // process.
                enableSendSlcpData = false;
                try
                {
                    string mStudioVersion = GetLatestMstudioSerialNumberPathInRegistry();
                    // Nothing is sent when no subkey name parses as a positive number.
                    if (string.IsNullOrWhiteSpace(mStudioVersion))
                    {
                        return;
                    }
                    string mstudioSerialNumberPath = string.Format(SlcpHelper.MstudioSerialNumberRegistryPath, mStudioVersion);

                    // Any non-zero return counts as installed. Only then are the serial number
                    // looked up and the data saved.
                    if (NISlcpLibDll.IsTAPInstalled() != 0)
                    {
                        // Get Serial Number from com api
                        string serialnumber = GetSerialNumberFromComApi(mStudioVersion);

                        // Then SLCP data to TAP by call NISlcpLibDll APIs
                        NISlcpLibDll.TAPSaveDataValidated(ClientName,
                            mStudioVersion,
                            MStudioUid,
                            serialnumber ?? string.Empty,
                            ""
                            );

                        // Runs only after TAPSaveDataValidated has returned without throwing.
                        NISlcpLibDll.TAPLaunchIOProcess();
                    }
                }
                catch
                {
                    // To avoid any exception when send SLCP enabled UA, no matter what the exception is, don't propage the exception out
                }
            }

        }

        /// <summary>
        /// Uses a two-call pattern. The first call passes null arrays and a zero size to learn the
        /// entry count, and the second fills unmanaged buffers allocated here for each entry. It
        /// returns an empty string when either call reports a non-zero result or the count is not
        /// positive.
        /// </summary>
        private static string GetSerialNumberFromComApi(string mStudioVersion)
        {
            string serialNumber = string.Empty;
            int count = 0;
            IntPtr[] displaynames = null;
            IntPtr[] serialnumbers = null;
            IntPtr[] uids = null;
            IntPtr[] handles = null;

            int result = DallaZo.CIxriDexClient_GetSerialNumbers(displaynames, serialnumbers, uids, handles, 0, ref count);

            // Returning here, before the arrays exist, keeps the finally block below from ever
            // running over null arrays.
            if (result != 0 || count <= 0)
            {
                return serialNumber;
            }

            displaynames = new IntPtr[count];
            serialnumbers = new IntPtr[count];
            uids = new IntPtr[count];
            handles = new IntPtr[count];
            try
            {
                for (int i = 0; i < count; i++)
                {
                    // The arrays start as IntPtr.Zero, so if an allocation throws partway, the
                    // finally block skips the slots that were never filled.
                    displaynames[i] = Marshal.AllocHGlobal(32);
                    serialnumbers[i] = Marshal.AllocHGlobal(32 * 4);
                    uids[i] = Marshal.AllocHGlobal(32);
                    handles[i] = Marshal.AllocHGlobal(4);
                }

                result = DallaZo.CIxriDexClient_GetSerialNumbers(displaynames, serialnumbers, uids, handles, 0, ref count);

                if (result == 0)
                {
                    // Each buffer is read back as a null-terminated ANSI string.
                    string[] snArray = serialnumbers.Select(x => Marshal.PtrToStringAnsi(x)).ToArray();
                    string[] dnArray = displaynames.Select(x => Marshal.PtrToStringAnsi(x)).ToArray();
                    string[] uidArray = uids.Select(x => Marshal.PtrToStringAnsi(x)).ToArray();
                    var priority = new System.Collections.Generic.Dictionary<string, int>();

                    // A lower number means higher priority, so among matching entries the one with
                    // the smallest value wins regardless of its position.
                    priority.Add("MStudio_Ent_PKG", 1);
                    priority.Add("MStudio_Cmpl_PKG", 2);
                    priority.Add("MStudio_DBG_PKG", 3);
                    priority.Add("MStudio_Pro_PKG", 4);
                    priority.Add("MStudio_Std_PKG", 5);
                    var serialPriority = int.MaxValue;
                    for (int i = 0; i < count; i++)
                    {
                        // An entry counts only if its uid starts with ClientName and its
                        // serial-number string contains the version text. The returned value is
                        // that entry's dnArray string. A matching uid that is not one of the five
                        // keys makes the indexer throw, and SendSlcpDataByTap's catch then ends
                        // the attempt. For example, Pro (4) and then Ent (1) yields the Ent entry.
                        if (uidArray[i].StartsWith(ClientName) && snArray[i].Contains(mStudioVersion) && serialPriority > priority[uidArray[i]])
                        {
                            serialPriority = priority[uidArray[i]];
                            serialNumber = dnArray[i];
                        }
                    }
                }

                return serialNumber;
            }
            finally
            {
                // Frees every buffer that was allocated, whether the method returns normally or
                // throws.
                for (int i = 0; i < count; i++)
                {
                    if (displaynames[i] != IntPtr.Zero) Marshal.FreeHGlobal(displaynames[i]);
                    if (serialnumbers[i] != IntPtr.Zero) Marshal.FreeHGlobal(serialnumbers[i]);
                    if (uids[i] != IntPtr.Zero) Marshal.FreeHGlobal(uids[i]);
                    if (handles[i] != IntPtr.Zero) Marshal.FreeHGlobal(handles[i]);
                }
            }


        }

        /// <summary>
        /// Detects the caller is SerialInstaller's asistant
        /// </summary>
        private static bool HasCalledBySeralInstallerAssistant()
        {
            // Walks the current stack from this method outward but stops before the outermost
            // frame. It returns true at the first frame whose declaring type's full name contains
            // InstallerBuilderNameSpace.
            if (IsEnabledSendSlcpData)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                for (int i = 0; i < st.FrameCount - 1; i++)
                {
                    System.Diagnostics.StackFrame sf = st.GetFrame(i);
                    var declaringType = sf.GetMethod().DeclaringType;
                    // A frame whose method has no declaring type is skipped.
                    if (declaringType != null && declaringType.FullName.Contains(InstallerBuilderNameSpace))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Detects whether the caller is VS while launching the design dialog.
        /// </summary>
        /// <remarks>
        /// We check for causes rather saying we're in VS, because we want to default to false when other
        /// framework checks for it ex: designmode property is always true during serialization irrespective
        /// of whether the client VS modified UA or not
        /// </remarks>
        private static bool HasCalledByVSDesignDialogIncludePunch()
        {
            // Unlike the installer check, this walk examines every frame, including the outermost
            // one, and stops at the first frame either helper accepts.
            if (IsEnabledSendSlcpData)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                for (int i = 0; i < st.FrameCount; i++)
                {
                    System.Diagnostics.StackFrame sf = st.GetFrame(i);
                    if (IsCalledByDesignTimeAssemblies(sf) || IsLaunchByLMFramework(sf))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsCalledByDesignTimeAssemblies(System.Diagnostics.StackFrame stackFrame)
        {
            if (IsEnabledSendSlcpData)
            {
                var declaringType = stackFrame.GetMethod().DeclaringType;
                if (declaringType != null)
                {
                    string typeFullName = declaringType.FullName;
                    // The prefix list is rebuilt on each call. It covers form and component
                    // designers, designer serialization, XAML and WPF designer views, ASP.NET
                    // design-time parsing, a namespace under this library's own root and a shell
                    // package type.
                    string[] knownVSDesignAssembliesNamespace = new string[] {
                        "System.ComponentModel.Design.DesignSurface",
                        "Microsoft.VisualStudio.Design.VSDesignSurface",

                        "System.ComponentModel.Design.DesignerHost",
                        "System.Drawing.Design.ToolboxItem",

                        "System.Windows.Forms.Design.OleDragDropHandler",
                        "System.Windows.Forms.Design.DocumentDesigner",
                        "Microsoft.VisualStudio.Shell.Design.DesignerWindowPane",

                        "System.Windows.Forms.DropTarget",
                        "System.ComponentModel.Design.Serialization.DesignerSerializationManager",

                        // XAML and WPF documents
                        "Microsoft.Windows.Design.Interaction.DesignerView",
                        "Microsoft.VisualStudio.DesignTools.XamlDesigner.Views.XamlSceneView",
                        "Microsoft.VisualStudio.DesignTools.Designer.Documents.SceneDocument",
                        "Microsoft.VisualStudio.DesignTools.WpfDesigner.Views.WpfSceneView",
                        "Microsoft.VisualStudio.DesignTools.Designer.View.ViewUpdateManager",
                        "Microsoft.VisualStudio.DesignTools.Designer.DesignerService",

                        "Microsoft.Expression.DesignSurface.Tools.EventRouter",

                        "Microsoft.Expression.DesignModel.InstanceBuilders.ViewNodeManager",

                        // ASPNET UserControl
                        "System.Web.UI.ControlBuilder",
                        "System.Web.UI.DesignTimeTemplateParser",
                        "System.Web.UI.Design.ControlSerializer",
                        "Microsoft.Web.Design.DocumentDesigner",
                        "System.Web.UI.Design.ControlParser",

                        "NationalInstruments.MeasurementStudio",

                        "Microsoft.VisualStudio.Shell.Package",
                    };
                    foreach (var matchItem in knownVSDesignAssembliesNamespace)
                    {
                        // This is a case-insensitive prefix test, so nested types such as
                        // "System.Windows.Forms.DropTarget+Inner" also match their listed entry.
                        if (typeFullName.StartsWith(matchItem, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private static bool IsLaunchByLMFramework(System.Diagnostics.StackFrame stackFrame)
        {
            if (IsEnabledSendSlcpData)
            {
                var declaringType = stackFrame.GetMethod().DeclaringType;
                if (declaringType != null)
                {
                    var methodName = stackFrame.GetMethod().Name;
                    // Uses ordinal, case-sensitive substring matches on the declaring type's full
                    // name.
                    if (declaringType.FullName.Contains("System.ComponentModel.LicenseManager")
                        || declaringType.FullName.Contains("System.Tools.LicenseCompiler"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Shared by all calls in the process. It starts true, only SendSlcpDataByTap clears it,
        /// and nothing shown sets it back.
        /// </summary>
        private static bool enableSendSlcpData = true;
    }
}
