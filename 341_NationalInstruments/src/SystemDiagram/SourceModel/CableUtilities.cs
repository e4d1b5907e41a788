using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides common services used in determining how terminals connected in exsting cables or can
    /// terminals be connected to form a cable
    /// </summary>
    public static class CableUtilities
    {
        /// <summary>
        /// Determines if the terminals can connect
        /// </summary>
        /// <param name="terminals">The terminals in question</param>
        /// <param name="ignoreIfTerminalConnected">true if the method should not fail if one of the terminals is already connected</param>
        /// <returns>true if terminals can connect</returns>
        public static bool CanTerminalsConnect(IReadOnlyCollection<ISystemDiagramTerminal> terminals, bool ignoreIfTerminalConnected)
        {
            // When connected terminals are allowed, the per-terminal check is skipped and the flag
            // is passed on so the port check can tolerate existing connections too.
            if (!ignoreIfTerminalConnected)
            {
                // The cast assumes every terminal is a MoveableTerminal; any other
                // ISystemDiagramTerminal throws InvalidCastException.
                if (terminals.Any(terminal => ((MoveableTerminal)terminal).Connected))
                {
                    return false;
                }
            }

            return ConnectorHelpers.CanPortsConnect(terminals.Select(terminal => terminal.BackingPort).ToList(), ignoreIfTerminalConnected);
        }

        /// <summary>
        /// Determines if the given terminal can add itself to the cable
        /// </summary>
        /// <param name="cable">The cable</param>
        /// <param name="connectorPort">The port to add to the cable</param>
        /// <returns></returns>
        public static bool CanCableConnectToTerminal(CableWire cable, MoveableTerminal connectorPort)
        {
            // The new port is checked together with every terminal already on the cable, so it is
            // accepted only if at least one full combination is valid.
            return CalculateTheWaysTheseTerminalsCanConnect(cable.ConnectedWireableTerminals.Cast<MoveableTerminal>().Append(connectorPort).ToList()).Any();
        }

        /// <summary>
        /// Determines if the given group of terminals with the optional destination terminal could be valid if thier
        /// cables is valid.
        /// </summary>
        /// <param name="terminalsConnectedToWire">The terminals already connected to the cable wire</param>
        /// <param name="possibleDestinationTerminals">The potential new end terminals</param>
        /// <returns>The number of ways that the terminals could be valid. For most situations it will most likely be 1 or 0</returns>
        public static IEnumerable<ValidConnectionInfo> CalculateEveryPossibleValidConnection(IEnumerable<MoveableTerminal> terminalsConnectedToWire, IEnumerable<MoveableTerminal> possibleDestinationTerminals)
        {
            // Materialized once because the sequence is enumerated again for every destination
            // terminal below.
            terminalsConnectedToWire = terminalsConnectedToWire.ToList();
            // With no destination candidates, only the existing terminals are checked; otherwise
            // each destination is tried separately and the results are concatenated.
            if (possibleDestinationTerminals.Count() == 0)
            {
                return CalculateTheWaysTheseTerminalsCanConnect(terminalsConnectedToWire);
            }
            return possibleDestinationTerminals.SelectMany(destinationTerminal =>
                CalculateTheWaysTheseTerminalsCanConnect(terminalsConnectedToWire.Append(destinationTerminal).ToList()));
        }

        /// <summary>
        /// Determines if the given group of terminals could be valid if thier cables is valid.
        /// </summary>
        /// <param name="terminals">The terminals</param>
        /// <returns>The number of ways that the terminals could be valid. For most situations it will most likely be 1 or 0</returns>
        public static IEnumerable<ValidConnectionInfo> CalculateTheWaysTheseTerminalsCanConnect(IEnumerable<MoveableTerminal> terminals)
        {
            // Each entry is either a single MoveableCablingTerminal or a list of alternatives
            // standing in for a placeholder, which the helper expands.
            List<object> terminalsToCheck = new List<object>();

            foreach (MoveableTerminal terminal in terminals)
            {
                if (terminal is MoveablePlaceHolderCablingTerminal)
                {
                    // A placeholder may be replaced by any unconnected cabling terminal on the
                    // same node; an empty list yields no combinations at all.
                    terminalsToCheck.Add(terminal.Node.Terminals.OfType<MoveableCablingTerminal>().Where(siblingTerminal => !siblingTerminal.Connected).ToList());
                }
                else
                {
                    // Any terminal that is neither a placeholder nor a MoveableCablingTerminal
                    // throws InvalidCastException here.
                    terminalsToCheck.Add((MoveableCablingTerminal)terminal);
                }
            }
            return CalculateTheWaysTheseTerminalsCanConnectRecursiveHelper(terminalsToCheck);
        }

        /// <summary>
        /// Expands one list of alternatives per call and recurses, so the result is the cartesian
        /// product; for example, option lists of 2 and 3 terminals give up to 6 candidate sets.
        /// </summary>
        private static IEnumerable<ValidConnectionInfo> CalculateTheWaysTheseTerminalsCanConnectRecursiveHelper(List<object> listOfOptions)
        {

            // This method recursively makes every possible combination of placeholder port options


            bool baseResursiveCase = true;
            for (int i = 0; i < listOfOptions.Count; i++)
            {
                if (listOfOptions[i] is List<MoveableCablingTerminal> optionsList)
                {
                    baseResursiveCase = false;
                    foreach (MoveableCablingTerminal option in optionsList)
                    {
                        // Each branch needs its own copy so that replacing an entry does not
                        // affect sibling branches.
                        List<object> copiedList = SemiDeepCopy(listOfOptions);
                        copiedList[i] = option;
                        foreach (var foundInfo in CalculateTheWaysTheseTerminalsCanConnectRecursiveHelper(copiedList))
                        {
                            yield return foundInfo;
                        }
                    }
                    // Only the first list is expanded here; the remaining lists are handled by the
                    // deeper calls.
                    break;
                }
            }
            if (baseResursiveCase)
            {
                List<MoveableCablingTerminal> terminals = listOfOptions.Cast<MoveableCablingTerminal>().ToList();
                // A single terminal is always accepted without a port check; larger sets are
                // checked with connected terminals tolerated.
                if (terminals.Count == 1 || CanTerminalsConnect(terminals, true))
                {
                    // The channel comes only from the first terminal's port and may be null when
                    // that port has no associated cable kind.
                    Tuple<XName, CableMetadata> channel = FindChannelThatCanConnectPort(terminals[0].BackingPort);
                    yield return new ValidConnectionInfo(channel, terminals);
                }
            }
        }

        /// <summary>
        /// Given a port tries to find a channel that supports it.
        /// </summary>
        /// <param name="port">The port to find a channel for</param>
        /// <returns>The channel that supports it</returns>
        public static Tuple<XName, CableMetadata> FindChannelThatCanConnectPort(IPort port)
        {
            KindInfo firstCableKind = port.GetValue<KindInfo>(Symbols.AssociatedCableKind);
            if (firstCableKind == null)
            {
                return null;
            }

            // The set of channels found here should have already been filtered to channels that can connect to the catalog item that contains this port item.
            KeyValuePair<XName, CatalogMetadata> firstCatalogItemThatItCanConvertTo =
                port.Curator.Catalog.GetMetadata(firstCableKind.ToEnumerable()).First();

            CableMetadata firstChannelThatCanConvert = CableMetadata.GetFrom(firstCatalogItemThatItCanConvertTo.Value);

            return Tuple.Create(firstCatalogItemThatItCanConvertTo.Key, firstChannelThatCanConvert);
        }

        /// <summary>
        /// Only the inner option lists are copied; terminals are shared between copies.
        /// </summary>
        private static List<object> SemiDeepCopy(List<object> listOfOptions)
        {
            return listOfOptions.Select(
                               terminalOrList =>
                               {
                                   if (terminalOrList is List<MoveableCablingTerminal> list)
                                   {
                                       return (object)list.ToList();
                                   }
                                   return terminalOrList;
                               }).ToList();
        }
    }

    /// <summary>
    /// Contains the cable and terminal info if all of the terminals were to connect
    /// </summary>
    public class ValidConnectionInfo
    {
        public ValidConnectionInfo(Tuple<XName, CableMetadata> cable, IReadOnlyCollection<MoveableTerminal> terminals)
        {
            Cable = cable;
            Terminals = terminals;
        }

        /// <summary>
        /// The collection of terminals in this connected set
        /// </summary>
        public IReadOnlyCollection<MoveableTerminal> Terminals { get; }

        /// <summary>
        /// Where the channel supported by all of these terminals
        /// </summary>
        public Tuple<XName, CableMetadata> Cable { get; }
    }
}
