/*
 * For the first MXI, USB and Thunderbolt port of a process, checks the channel on that port. It
 * reports an error on the channel unless exactly one endpoint's process is downstream and no
 * endpoint has its direction set to None.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Ensures that cables connected to a port of a specific port kind connect exactly one downstream connector and no undefined connectors.
    /// </summary>
    internal class UpstreamDownstreamCableChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            AnalyzePortKind(process, reporter, MxiConnectorPortKind.Name);
            AnalyzePortKind(process, reporter, UsbConnectorPortKind.Name);
            AnalyzePortKind(process, reporter, ThunderboltConnectorPortKind.Name);
        }

        private static void AnalyzePortKind(IProcess process, IErrorReporter reporter, KindName portKind)
        {
            IPort port = process.Ports.OfKind(portKind).FirstOrDefault();
            IChannel channel = port?.Channel;
            if (channel != null)
            {
                var endPoints = channel.Endpoints.ToArray();

                // Only the process owning the channel's first endpoint evaluates the channel, so a
                // cable is checked from one side rather than once for each endpoint.
                if (channel.Endpoints.FirstOrDefault() == port)
                {
                    int numberOfDownstreamConnectors = endPoints.Count(endPoint => endPoint.Process.IsConnectorDownstream());
                    int numberOfUndefinedConnectors = endPoints.Count(endPoint => endPoint.CheckValue(Symbols.ConnectorDirection, dir => dir == ConnectorDirection.None));

                    // For example, two downstream endpoints give a count of 2 and fail, and so
                    // does one downstream endpoint paired with one whose direction is None.
                    if (numberOfDownstreamConnectors != 1 || numberOfUndefinedConnectors > 0)
                    {
                        reporter.SetErrorOnResource(channel, SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration);
                    }
                }
            }
        }
    }
}
