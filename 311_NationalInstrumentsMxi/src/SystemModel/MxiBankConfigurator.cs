/*
 * Works out which connector configurations a reconfigurable bank can hold, and keeps a transacted
 * record of which ones exist on it. On construction the bank's width is split into candidate
 * connectors. Each candidate that already has a matching connector process under the bank is
 * recorded as existing. Create and remove calls check that record and the overlap and legality
 * rules, change connector content through the system model facade, then update the record.
 * AddConnectorsFromBank replays another bank's existing connectors onto this one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NationalInstruments.Mxi.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Handles modifications to MXI banks.
    /// </summary>
    public class MxiBankConfigurator
    {
        /// <summary>
        /// Configurations that have a connector on the bank; CreateConnector adds to it and
        /// RemoveConnector takes out only what it actually removed.
        /// </summary>
        private readonly TransactedSet<ConnectorConfiguration> _existingConnectors;
        /// <summary>
        /// Every candidate configuration for the bank, filled once by
        /// InitializeCompatibleConnectors.
        /// </summary>
        private readonly List<ConnectorConfiguration> _compatibleConnectors = new List<ConnectorConfiguration>();
        /// <summary>
        /// BankContent, StartIndex and the set are assigned before InitializeCompatibleConnectors
        /// runs, because that method reads both properties and adds to the set.
        /// </summary>
        internal MxiBankConfigurator(IProcess bankContent, int startIndex)
        {
            BankContent = bankContent;
            StartIndex = startIndex;
            _existingConnectors = new TransactedSet<ConnectorConfiguration>((Element)bankContent, nameof(ExistingConnectors), x => _existingConnectors);
            InitializeCompatibleConnectors(bankContent);
        }

        /// <summary>
        /// Lists candidates widest first: one connector spanning the whole bank, then each halved
        /// width at every offset, down to width 1. Only offset 0 may be upstream, and only when
        /// upstream is supported; other offsets are downstream. For a width 4 bank supporting both
        /// it yields up 4 at 0, up 2 at 0, down 2 at 2, up 1 at 0, then down 1 at 1, 2 and 3.
        /// </summary>
        private void InitializeCompatibleConnectors(ISystemModelContent content)
        {
            var supportsUpstreamConfigurations = content.GetValueOrProvidedSymbolDefault(MxiSymbols.SupportsUpstreamConfigurations);
            var supportsDownstreamConfigurations = content.GetValueOrProvidedSymbolDefault(MxiSymbols.SupportsDownstreamConfigurations);
            var totalBankWidth = content.GetValue<int>(MxiSymbols.AvailableLinkWidth);
            var nextPortWidth = totalBankWidth;
            var nextStartIndex = 0;
            while (nextPortWidth > 0)
            {
                ConnectorDirection nextPortDirection;
                if (supportsUpstreamConfigurations && nextStartIndex == 0)
                {
                    nextPortDirection = ConnectorDirection.Upstream;
                }
                else if (supportsDownstreamConfigurations)
                {
                    nextPortDirection = ConnectorDirection.Downstream;
                }
                else
                {
                    // This leaves the whole loop, not just the current width, so with downstream
                    // unsupported a width 4 bank stops after up 4 at 0 and up 2 at 0.
                    break;
                }

                var connectorConfiguration = new ConnectorConfiguration(nextPortDirection, nextPortWidth, nextStartIndex, totalBankWidth, StartIndex);
                _compatibleConnectors.Add(connectorConfiguration);
                // A candidate counts as existing when a connector process with the same direction,
                // width and offset is found under the bank.
                if (GetMatchingConnector(BankContent, connectorConfiguration) != null)
                {
                    _existingConnectors.Add(connectorConfiguration);
                }

                // halve port width and increment start index amount to find next PXI-side connector
                nextStartIndex += nextPortWidth;
                // Past the bank's end, restart at offset 0 with half the width; integer division
                // ends the loop after width 1, so a width 3 bank yields 3 at 0, then 1 at 0, 1 and
                // 2.
                if (nextStartIndex >= totalBankWidth)
                {
                    nextPortWidth /= 2;
                    nextStartIndex = 0;
                }
            }
        }

        internal IProcess BankContent { get; }

        internal int StartIndex { get; }

        public IEnumerable<ConnectorConfiguration> CompatibleConnectors => _compatibleConnectors;

        internal IEnumerable<ConnectorConfiguration> ExistingConnectors => _existingConnectors;

        public bool HasConnector(ConnectorConfiguration connector)
        {
            return _existingConnectors.Contains(connector);
        }

        /// <summary>
        /// Throws ArgumentException if the configuration is not a candidate of this bank or fails
        /// CanCreateConnector.
        /// </summary>
        public IProcess CreateConnector(ConnectorConfiguration connector)
        {
            if (!_compatibleConnectors.Contains(connector))
            {
                throw new ArgumentException("Cannot create a connector that is not on this bank.", nameof(connector));
            }

            if (!CanCreateConnector(connector))
            {
                throw new ArgumentException("Cannot create connector.", nameof(connector));
            }

            var mxiConnector = ReconfigurableMxiConnectorBuilder.BuildConnector(BankContent.FindSystemModelFacade(), connector, BankContent);
            _existingConnectors.Add(connector);
            return mxiConnector;
        }

        /// <summary>
        /// If the facade refuses removal, nothing is removed, the record is unchanged and no error
        /// is raised.
        /// </summary>
        public void RemoveConnector(ConnectorConfiguration connector)
        {
            if (!HasConnector(connector))
            {
                throw new ArgumentException("Cannot remove a connector that does not exist on this bank.", nameof(connector));
            }

            var connectorToRemove = GetMatchingConnector(BankContent, connector);
            var sysFacade = (ISystemFacade)BankContent.FindSystemModelFacade();
            if (sysFacade.CanRemoveContent(connectorToRemove))
            {
                sysFacade.RemoveContent(connectorToRemove);
                _existingConnectors.Remove(connector);
            }
        }

        /// <summary>
        /// Checks in order: a candidate of this bank, not already present, no overlap with any
        /// existing connector, then IsConnectorLegal.
        /// </summary>
        public bool CanCreateConnector(ConnectorConfiguration connector)
        {
            if (!_compatibleConnectors.Contains(connector) || HasConnector(connector))
            {
                return false;
            }

            if (_existingConnectors.Any(x => DoConnectorsOverlap(connector, x)))
            {
                return false;
            }

            return IsConnectorLegal(connector);
        }

        /// <summary>
        /// Each connector is the half-open range from Offset to Offset plus Width: width 2 at 2 and
        /// width 1 at 3 overlap since 4 &gt; 3 and 4 &gt; 2, while width 2 at 0 and width 2 at 2
        /// only touch.
        /// </summary>
        public static bool DoConnectorsOverlap(ConnectorConfiguration a, ConnectorConfiguration b)
        {
            return (a.Width + a.Offset) > b.Offset && (b.Width + b.Offset) > a.Offset;
        }

        public bool IsConnectorLegal(ConnectorConfiguration connector)
        {
            return !DoesConnectorForceX4X4X8Bifurcation(connector);
        }

        /// <summary>
        /// Rejects a width 1 connector at offset 0 or 1 together with a width 2 connector at offset
        /// 2, whichever is created first.
        /// </summary>
        private bool DoesConnectorForceX4X4X8Bifurcation(ConnectorConfiguration connector)
        {
            if (IsConnectorX4InPorts1Or2(connector))
            {
                return _existingConnectors.Any(IsConnectorX8InPorts3And4);
            }
            else if (IsConnectorX8InPorts3And4(connector))
            {
                return _existingConnectors.Any(IsConnectorX4InPorts1Or2);
            }

            return false;
        }

        private static bool IsConnectorX4InPorts1Or2(ConnectorConfiguration connector)
        {
            return connector.Width == 1 && (connector.Offset == 0 || connector.Offset == 1);
        }

        private static bool IsConnectorX8InPorts3And4(ConnectorConfiguration connector)
        {
            return connector.Width == 2 && connector.Offset == 2;
        }

        public bool CanCreateAnyConnector() => CompatibleConnectors.Any(CanCreateConnector);

        /// <summary>
        /// Ports are shown 1-based: StartIndex 4 with link width 4 reads as ports 5 to 8.
        /// </summary>
        public string BankDisplayName
        {
            get
            {
                int bankStartPort = StartIndex + 1;
                int bankEndPort = StartIndex + BankContent.GetValue<int>(MxiSymbols.AvailableLinkWidth);
                return string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.ReconfigurableMxiBank_DisplayName,
                    bankStartPort,
                    bankEndPort);
            }
        }

        /// <summary>
        /// Returns the first connector-kind process in content or its descendants whose direction,
        /// width and offset match, or null; StartIndex is not compared.
        /// </summary>
        public IProcess GetMatchingConnector(ISystemModelContent content, ConnectorConfiguration configuration)
        {
            return ((IProcess)content).SelfAndDescendantProcesses
                .OfKind<ReconfigurableMxiConnectorKind>()
                .FirstOrDefault(connector => IsMatch(connector, configuration));
        }

        private bool IsMatch(ISystemModelContent connector, ConnectorConfiguration configuration)
        {
            return connector.CheckValue<ConnectorDirection>(Symbols.ConnectorDirection, dir => dir == configuration.Direction)
                && connector.CheckValue<int>(MxiSymbols.AvailableLinkWidth, width => width == configuration.Width)
                && connector.CheckValue<int>(MxiSymbols.LinkOffset, offset => offset == configuration.Offset);
        }

        /// <summary>
        /// Each of otherBank's existing connectors is created here from the candidate with equal
        /// direction, offset, width and StartIndex. Connectors with no such candidate are skipped.
        /// A candidate that fails CanCreateConnector makes CreateConnector throw, and connectors
        /// created before it remain. reconnectAction gets the original configuration and the new
        /// connector's first port.
        /// </summary>
        public void AddConnectorsFromBank(MxiBankConfigurator otherBank, Action<ConnectorConfiguration, IPort> reconnectAction = null)
        {
            foreach (var connectorOnOtherBank in otherBank.ExistingConnectors)
            {
                var createdConnector = AddEquivalentConnector(connectorOnOtherBank);
                var portOnCreatedConnector = createdConnector?.Ports.FirstOrDefault();
                if (reconnectAction != null && portOnCreatedConnector != null)
                {
                    reconnectAction.Invoke(connectorOnOtherBank, portOnCreatedConnector);
                }
            }
        }

        private IProcess AddEquivalentConnector(ConnectorConfiguration connectorOnOtherBank)
        {
            var matchingConnectorConfiguration = GetMatchingConnectorConfiguration(connectorOnOtherBank);
            if (matchingConnectorConfiguration == null)
            {
                return null;
            }

            return CreateConnector(matchingConnectorConfiguration);
        }

        private ConnectorConfiguration GetMatchingConnectorConfiguration(ConnectorConfiguration configuration)
        {
            return CompatibleConnectors.FirstOrDefault(c =>
                c.Direction == configuration.Direction
                && c.Offset == configuration.Offset
                && c.Width == configuration.Width
                && c.StartIndex == configuration.StartIndex);
        }
    }
}
