using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Microsoft.Win32;

namespace NationalInstruments.Licensing;

/// <summary>
/// Checks on Windows for the license manager's native client library (ixridexClient.dll, ixridexClient64.dll in a
/// 64-bit process): first where the loader looks for libraries, then in the client folder that the license manager
/// records in the registry. A library that is found nowhere, or whose file version can't be read, counts as not
/// installed.
/// </summary>
internal sealed class WindowsIxridexInstallationChecker : IIxridexInstallationChecker
{
    private const string LicenseManagerRegistryKey = "SOFTWARE\\National Instruments\\License Manager";
    private const string ClientPathValueName = "ClientPath";

    private WindowsIxridexInstallationChecker()
    {
    }

    public static IIxridexInstallationChecker Instance { get; } = new WindowsIxridexInstallationChecker();

    public bool IsSupportedVersionInstalled(Version minimumRequiredVersion)
    {
        try
        {
            string path = FindClientLibrary(Environment.Is64BitProcess ? "ixridexClient64.dll" : "ixridexClient.dll");
            if (path == null)
                return false;
            var info = FileVersionInfo.GetVersionInfo(path);
            if (info.FileVersion == null)
                return false;
            var version = new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
            return version >= minimumRequiredVersion;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is SecurityException || e is ArgumentException)
        {
            return false;
        }
    }

    private static string FindClientLibrary(string fileName)
    {
        var found = new StringBuilder(1024);
        int length = SearchPath(null, fileName, null, found.Capacity, found, IntPtr.Zero);
        if (length > 0 && length < found.Capacity)
            return found.ToString();

        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LicenseManagerRegistryKey))
        {
            string clientPath = key?.GetValue(ClientPathValueName) as string;
            if (string.IsNullOrEmpty(clientPath))
                return null;
            string path = Path.Combine(clientPath, fileName);
            return File.Exists(path) ? path : null;
        }
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int SearchPath(string path, string fileName, string extension, int bufferLength, StringBuilder buffer, IntPtr filePart);
}
