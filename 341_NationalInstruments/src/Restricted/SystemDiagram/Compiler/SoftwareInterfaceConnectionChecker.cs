/*
 * Reports an error on a process when the endpoints of the channel at its first connector port
 * share no software interface. Each endpoint's list is read from its parent process, and the lists
 * are intersected one after another.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Ensures that endpoints of a channel have at least one common software interface in their software interface list.
    /// </summary>
    internal class SoftwareInterfaceConnectionChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            IPort port = process.Ports.OfKind<ConnectorPortKind>().FirstOrDefault();
            if (port != null)
            {
                if (port.Channel != null)
                {
                    // Records whether any endpoint listed interfaces, so a channel where no
                    // endpoint declares any passes.
                    bool doProcessesHaveInterfaces = false;
                    HashSet<string> commonInterfaces = null;
                    foreach (var endpoint in port.Channel.Endpoints)
                    {
                        var processInterfaces = GetInterfaces(endpoint);

                        if (processInterfaces.Any())
                        {
                            doProcessesHaveInterfaces = true;
                        }

                        if (commonInterfaces == null)
                        {
                            // The first endpoint seeds the set and each later endpoint narrows it;
                            // for lists {A, B} and {B, C} the set ends as {B} and no error is
                            // raised.
                            commonInterfaces = new HashSet<string>(processInterfaces);
                        }
                        else
                        {
                            // An endpoint with no interfaces empties the set, so {A} paired with
                            // an empty list fails.
                            commonInterfaces.IntersectWith(processInterfaces);
                        }
                    }

                    // With no endpoints the set stays null, but the flag is then false, so the
                    // second operand is never evaluated.
                    if (doProcessesHaveInterfaces && !commonInterfaces.Any())
                    {
                        reporter.SetErrorOnResource(
                            process,
                            SystemDiagramErrorMessage.InterfacesDidNotMatch);
                    }
                }
            }
        }

        private IEnumerable<string> GetInterfaces(IPort port)
        {
            if (!port.Parent.TryGetValue(Symbols.SoftwareInterfaces, out IEnumerable<string> interfaces))
            {
                return Enumerable.Empty<string>();
            }
            else
            {
                return interfaces;
            }
        }
    }
}
