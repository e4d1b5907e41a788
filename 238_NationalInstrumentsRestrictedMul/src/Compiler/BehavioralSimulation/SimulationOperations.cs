using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation
{
    /// <summary>
    /// The editor's side of the behavioral simulation's interop: a diagram's simulation options, the simulation managers of
    /// the open diagrams (found by the diagram's absolute qualified name), and the simulation support library that the
    /// simulation's scripted calls name. Written from its callers.
    /// </summary>
    public static class SimulationOperations
    {
        private static readonly Dictionary<string, ISimulationManager> _managers = new Dictionary<string, ISimulationManager>();

        /// <summary>
        /// The simulation options component of <paramref name="model"/>.
        /// </summary>
        public static ISimulationOptions GetSimulationOptions(IDspDiagramModel model)
        {
            return (model as Element)?.Components.OfType<ISimulationOptions>().FirstOrDefault();
        }

        /// <summary>
        /// Registers the simulation manager of an open diagram under its qualified name.
        /// </summary>
        public static void RegisterSimulationManager(ISimulationManager manager)
        {
            lock (_managers)
            {
                _managers[manager.QualifiedName] = manager;
            }
        }

        /// <summary>
        /// Removes the registration of <paramref name="manager"/>.
        /// </summary>
        public static void DeregisterSimulationManager(ISimulationManager manager)
        {
            lock (_managers)
            {
                ISimulationManager registered;
                if (manager != null && _managers.TryGetValue(manager.QualifiedName, out registered) && registered == manager)
                {
                    _managers.Remove(manager.QualifiedName);
                }
            }
        }

        /// <summary>
        /// The simulation manager registered under <paramref name="qualifiedName"/>, or null.
        /// </summary>
        public static ISimulationManager GetSimulationManager(string qualifiedName)
        {
            lock (_managers)
            {
                ISimulationManager manager;
                return _managers.TryGetValue(qualifiedName, out manager) ? manager : null;
            }
        }

        /// <summary>
        /// The native simulation support library.
        /// </summary>
        public static class NativeMethods
        {
            /// <summary>
            /// The library that the simulation's scripted native calls name (not in the tree: a call into it stops with the
            /// loader's own error).
            /// </summary>
            public const string SimulationSupportDllPathForScriptedMethodCalls = "SimulationSupport.dll";
        }
    }
}
