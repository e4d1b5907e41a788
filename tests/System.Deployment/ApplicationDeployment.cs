// Stand-in for the framework's System.Deployment for the tests under Mono, whose System.Deployment holds no types:
// builds compile against the real reference assemblies; this one is only copied beside the tests. The shell's
// ShellInstance checks for updates of an installed (ClickOnce) app, and the X3 editor's host catalogs the whole shell,
// whose every type must load. Nothing here is installed from the network.
namespace System.Deployment.Application
{
    public class CheckForUpdateCompletedEventArgs : ComponentModel.AsyncCompletedEventArgs
    {
        public CheckForUpdateCompletedEventArgs()
            : base(null, false, null)
        {
        }

        public bool UpdateAvailable => false;
    }

    public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

    public sealed class ApplicationDeployment
    {
        public static bool IsNetworkDeployed => false;
    }
}
