/*
 * Adds the assemblies that define ComponentBase and NetworkVariableDataSource to a Web control
 * configuration as compilation assemblies, and does nothing when the configuration is null.
 */
using NationalInstruments.Internal.Design.WebForms;
using NationalInstruments.NetworkVariable.WebForms;

namespace NationalInstruments.NetworkVariable.Internal.Design.WebForms
{
    internal static class NetworkVariableWebControlConfiguration
    {
        public static void AddNetworkVariableCompilationAssemblies(WebControlConfiguration controlConfig)
        {
            if (controlConfig != null) {
                controlConfig.AddCompilationAssembly(typeof(ComponentBase).Assembly);
                controlConfig.AddCompilationAssembly(typeof(NetworkVariableDataSource).Assembly);
            }
        }
    }
}
