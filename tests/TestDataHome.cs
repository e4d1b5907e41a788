using System;
using System.IO;

// Each test run's process keeps the application's data (preferences, logs) in a folder of its own: the test projects
// run side by side, and two processes writing the shared preferences file at once left it unreadable.
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

internal static class TestDataHome
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
        if (Environment.GetEnvironmentVariable("XDG_DATA_HOME") != null)
        {
            // A process a test starts is given its data folder.
            return;
        }
        var folder = Path.Combine(Path.GetTempPath(), "test-data-home-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
    }
}
