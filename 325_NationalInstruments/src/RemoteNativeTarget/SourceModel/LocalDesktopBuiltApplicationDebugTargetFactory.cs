using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;

namespace NationalInstruments.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// This is a factory for creating built application debug targets that are designed to debug the built application
    /// created by a local desktop windows execution native target.
    /// </summary>
    [Export(typeof(IBuiltApplicationDebugTargetFactory))]
    internal class LocalDesktopBuiltApplicationDebugTargetFactory : IBuiltApplicationDebugTargetFactory
    {
        /// <summary>
        /// Can we debugging the built application on a target with the indicated address
        /// </summary>
        /// <param name="debugMachineAddress">The address of the machine hosting the debugging target</param>
        /// <returns>True if we can debug the built appl</returns>
        public bool CanCreateDebugTarget(IPAddress debugMachineAddress)
        {
            // Loopback is the expected address for local built-app debugging and is accepted
            // without further checks.
            if (IPAddress.IsLoopback(debugMachineAddress))
            {
                return true;
            }
            else if (IsLocalIPAddress(debugMachineAddress))
            {
                // A non-loopback address owned by this machine is still accepted, but it is logged
                // because callers are expected to pass loopback.
                Log.ReportErrorInternal(3958202295u, $"Expected local built app debugging to always use {IPAddress.Loopback} as IP, but got {debugMachineAddress}");
                return true;
            }
            // Any address that is neither loopback nor one of this host's addresses is left to
            // other factories.
            return false;
        }

        /// <summary>
        /// Uses the project to create a debug target that can be used for debugging the built application with the indicated name
        /// </summary>
        /// <param name="project">The project containing the debug target</param>
        /// <param name="debugTargetName">The name of the debug target to create</param>
        /// <returns>A newly created debug target</returns>
        public ITargetScopeService CreateDebugTarget(Project project, string debugTargetName)
        {
            // The new scope uses the built-application debug target model, named by the caller;
            // the project decides how duplicate names are handled.
            var scope = project.AddNewScope(BuiltApplicationDebugTarget.ModelDefinitionTypeKeyword, new QualifiedName(debugTargetName));
            // The binding keyword lets services that bind to local desktop debug targets attach to
            // this scope.
            scope.Envoy.AddBindingKeyword(LocalWindowsDebugTargetKeywords.LocalDesktopDebugTargetBindingKeyword);
            return scope;
        }

        /// <summary>
        /// Not totally sure that this is the best, but there is not other API provided and Platform doesn't expose this
        /// https://msdn.microsoft.com/en-us/library/ms143915(v=vs.110).aspx
        /// </summary>
        private bool IsLocalIPAddress(IPAddress debugMachineAddress) 
            => Dns.GetHostAddresses(string.Empty).Contains(debugMachineAddress);
    }

    /// <summary>
    /// Keywords shared by the local desktop debug target factory and the services that bind to it.
    /// </summary>
    internal static class LocalWindowsDebugTargetKeywords
    {
        public const string LocalDesktopDebugTargetKeywordName = "LocalDesktopDebugTarget";

        /// <summary>
        /// The keyword is qualified by the remote native target schema namespace, so both the name
        /// and the namespace must match for a binding.
        /// </summary>
        public static readonly BindingKeyword LocalDesktopDebugTargetBindingKeyword =
            new BindingKeyword(LocalDesktopDebugTargetKeywordName, RemoteNativeTargetNamespaceSchema.XmlNamespaceName);
    }
}
