using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// A custom error checker that analyzes the physical configuration of upstream-downstream connectors.
    /// </summary>
    internal sealed class UpstreamDownstreamCableChecker : ErrorDetector
    {
        /// <summary>
        /// Each connector kind is checked on its own, so a process can report up to three errors.
        /// </summary>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            AnalyzePortKind(process, reporter, MxiConnectorPortKind.Name);
            AnalyzePortKind(process, reporter, UsbConnectorPortKind.Name);
            AnalyzePortKind(process, reporter, ThunderboltConnectorPortKind.Name);
        }

        private static void AnalyzePortKind(IProcess process, IErrorReporter reporter, KindName portKind)
        {
            // Only the first port of each kind is examined.
            var port = process.Ports.OfKind(portKind).FirstOrDefault();
            var cable = port?.Channel;
            if (cable != null)
            {
                var endpoints = cable.Endpoints.ToArray();
                // The cable is analyzed only from its first endpoint, so each cable is checked
                // once and not once per end.
                if (cable.Endpoints.FirstOrDefault() == port)
                {
                    // This checker works under the assumption that the first item in the cable's endpoints collection equals the upstream connector.
                    var numberUpstreamConnectors = endpoints.Count(port => port.Process.IsConnectorDownstream());
                    var numberUndefinedDirection = endpoints.Count(port => port.CheckValue(Symbols.ConnectorDirection, dir => dir == ConnectorDirection.None));
                    // An error is reported when this count is not exactly 1, or when any endpoint
                    // has the direction None.
                    if (numberUpstreamConnectors != 1 || numberUndefinedDirection > 0)
                    {
                        // Undefined direction or not exactly one upstream connector is a potential configuration error.
                        reporter.SetErrorOnResource(cable, SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration);
                    }
                }
            }
        }
    }
}
