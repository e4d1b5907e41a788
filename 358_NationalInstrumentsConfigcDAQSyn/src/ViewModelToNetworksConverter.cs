/*
 * Splits a DiagramSystem into sorted networks for display. Each connection is attached to the
 * first network that already holds one of its modules; otherwise it starts a new network with the
 * chassis of both modules. Networks that share a chassis are then merged, and each chassis reached
 * by no connection becomes a network of its own. Finally, modules, chassis and networks are
 * sorted, and chassis and modules are matched by user alias throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Config.cDAQSync
{
    public class ViewModelToNetworksConverter : OneWayValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DiagramSystem diagramSystem = (DiagramSystem)value;

            NetworkList networks = new NetworkList();

            // A connection joins at most one existing network in this loop, even if its modules
            // lie in different networks; the merge step below joins such networks.
            foreach (Connection connection in diagramSystem.Connections)
            {
                if (AddConnectionToNetwork(networks, connection, diagramSystem.Chassis) == false)
                {
                    DiagramNetwork network = new DiagramNetwork();

                    // A module name found in no chassis adds nothing, so a network can hold a
                    // connection with fewer chassis than it names.
                    Chassis chassisA = FindChassisFromModuleName(connection.ModuleA, diagramSystem.Chassis);
                    if (chassisA != null) { network.Chassis.Add(chassisA); }

                    // Chassis B is not added again when module B sits in the same chassis as
                    // module A.
                    if (NetworkContainsModule(connection.ModuleB, network) == false)
                    {
                        Chassis chassisB = FindChassisFromModuleName(connection.ModuleB, diagramSystem.Chassis);
                        if (chassisB != null) { network.Chassis.Add(chassisB); }
                    }

                    network.Connections.Add(connection);

                    networks.Add(network);
                }
            }

            // Example: connections A1–B1 and C1–D1 make networks {A,B} and {C,D}. Then B2–C2 joins
            // the first network and adds chassis C to it. At chassis C both networks match and
            // merge into {A,B,C,D}, which holds all three connections.
            foreach (Chassis chassis in diagramSystem.Chassis)
            {
                var networksToMerge = FindAssociatedNetworks(chassis, networks);
                MergeNetworks(networks, networksToMerge);
            }

            // Every chassis that appears in no network becomes a network that holds just that
            // chassis and no connections.
            ChassisList orphanedChassis = new ChassisList();
            orphanedChassis.AddRange(diagramSystem.Chassis);

            foreach (DiagramNetwork network in networks)
            {
                foreach (Chassis networkChassis in network.Chassis)
                {
                    orphanedChassis.Remove(networkChassis);
                }
            }

            foreach (Chassis chassis in orphanedChassis)
            {
                DiagramNetwork orphanNetwork = new DiagramNetwork();
                orphanNetwork.Chassis.Add(chassis);
                networks.Add(orphanNetwork);
            }

            // The sort reorders the Modules lists of the input chassis objects themselves, so the
            // DiagramSystem's own data is reordered too. Modules sort by slot, chassis by alias,
            // and networks largest first.
            foreach (DiagramNetwork network in networks)
            {
                foreach (Chassis chassis in network.Chassis)
                {
                    chassis.Modules.Sort();
                }
                network.Chassis.Sort();
            }

            networks.Sort();

            return networks;
        }

        /// <summary>
        /// Matches chassis by UserAlias rather than by reference, and the break adds each network
        /// at most once.
        /// </summary>
        private NetworkList FindAssociatedNetworks(Chassis chassis, NetworkList allNetworks)
        {
            NetworkList associatedNetworks = new NetworkList();

            foreach (DiagramNetwork network in allNetworks)
            {
                foreach (Chassis networkChassis in network.Chassis)
                {
                    if (chassis.UserAlias == networkChassis.UserAlias)
                    {
                        associatedNetworks.Add(network);
                        break;
                    }
                }
            }

            return associatedNetworks;
        }

        /// <summary>
        /// With fewer than two networks there is nothing to merge. Otherwise, chassis and
        /// connections are pooled in hash sets, which keep each repeated object once, and their
        /// order in the merged lists follows the sets rather than the source networks. The source
        /// networks are then removed, and the merged network is appended at the end.
        /// </summary>
        private void MergeNetworks(NetworkList allNetworks, NetworkList networksToMerge)
        {
            if ((networksToMerge == null) || (networksToMerge.Count < 2))
            {
                return;
            }

            HashSet<Chassis> chassis = new HashSet<Chassis>();
            HashSet<Connection> connections = new HashSet<Connection>();
            foreach (DiagramNetwork networkToMerge in networksToMerge)
            {
                foreach (Chassis moduleChassis in networkToMerge.Chassis)
                {
                    chassis.Add(moduleChassis);
                }

                foreach (Connection moduleConnection in networkToMerge.Connections)
                {
                    connections.Add(moduleConnection);
                }
            }
            DiagramNetwork mergedNetwork = new DiagramNetwork();

            ChassisList chassisList = new ChassisList();


            foreach (Chassis chassisListier in chassis)
            {
                chassisList.Add(chassisListier);
            }


            ConnectionList connectionList = new ConnectionList();

            foreach (Connection chassisListier in connections)
            {
                connectionList.Add(chassisListier);
            }

            

            mergedNetwork.Chassis = chassisList;
            mergedNetwork.Connections = connectionList;

            foreach (DiagramNetwork networkToMerge in networksToMerge)
            {
                allNetworks.Remove(networkToMerge);
            }

            allNetworks.Add(mergedNetwork);
        }

        /// <summary>
        /// Scans the networks in list order and attaches the connection to the first one that
        /// contains either module, adding the other module's chassis if it is missing. Returns
        /// false when no network holds either module.
        /// </summary>
        private bool AddConnectionToNetwork(NetworkList networks, Connection connection, ChassisList systemChassis)
        {
            foreach (DiagramNetwork network in networks)
            {
                if (NetworkContainsModule(connection.ModuleA, network))
                {
                    if (NetworkContainsModule(connection.ModuleB, network) == false)
                    {
                        Chassis chassisB = FindChassisFromModuleName(connection.ModuleB, systemChassis);
                        if (chassisB != null) { network.Chassis.Add(chassisB); }
                    }

                    network.Connections.Add(connection);
                    return true;
                }
                else if (NetworkContainsModule(connection.ModuleB, network))
                {
                    Chassis chassisA = FindChassisFromModuleName(connection.ModuleA, systemChassis);
                    if (chassisA != null) { network.Chassis.Add(chassisA); }

                    network.Connections.Add(connection);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first chassis that holds a module whose alias exactly matches the name
        /// (case-sensitive), or null if none does.
        /// </summary>
        private Chassis FindChassisFromModuleName(string moduleName, ChassisList allChassis)
        {
            foreach (Chassis chassis in allChassis)
            {
                foreach (Module module in chassis.Modules)
                {
                    if (module.UserAlias == moduleName)
                    {
                        return chassis;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if any chassis in the network has a module whose alias exactly matches the
        /// name.
        /// </summary>
        private bool NetworkContainsModule(string moduleName, DiagramNetwork network)
        {
            foreach (Chassis chassis in network.Chassis)
            {
                foreach (Module module in chassis.Modules)
                {
                    if (module.UserAlias == moduleName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
