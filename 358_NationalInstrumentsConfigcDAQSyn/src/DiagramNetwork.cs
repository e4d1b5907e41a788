/*
 * Groups the chassis and connections that make up one network on the diagram. Networks are ordered
 * with those holding more modules first, and ties are broken by comparing the first chassis' user
 * alias.
 */
namespace NationalInstruments.Config.cDAQSync
{
    public class DiagramNetwork : System.IComparable
    {
        private ChassisList _chassis = new ChassisList();

        public ChassisList Chassis
        {
            get { return _chassis; }
            set { _chassis = value; }
        }

        private ConnectionList _connections = new ConnectionList();

        public ConnectionList Connections
        {
            get { return _connections; }
            set { _connections = value; }
        }

        /// <summary>
        /// Sums the module counts of all chassis; a null or empty chassis list counts as 0.
        /// </summary>
        private int CountModules()
        {
            if ((Chassis == null) || (Chassis.Count == 0))
            {
                return 0;
            }

            int count = 0;
            foreach (Chassis chassis in Chassis)
            {
                count += chassis.Modules.Count;
            }
            return count;
        }

        public int CompareTo(object obj)
        {
            if (obj is DiagramNetwork)
            {
                DiagramNetwork diagramNetwork = (DiagramNetwork)obj;
                // Multiplying by -1 reverses the order so that larger networks sort first: with 5
                // modules against 3, the result is -1 and this network comes first.
                int countCompare = CountModules().CompareTo(diagramNetwork.CountModules()) * -1;

                if (countCompare != 0)
                {
                    return countCompare;
                }

                // When the module counts are equal, a network with no chassis compares equal to
                // any other network.
                if ((Chassis == null) || (Chassis.Count == 0) || (diagramNetwork.Chassis == null) || (diagramNetwork.Chassis.Count == 0))
                {
                    return 0;
                }

                return Chassis[0].UserAlias.NaturalCompareTo(diagramNetwork.Chassis[0].UserAlias);
            }
            // Any argument that is not a DiagramNetwork, including null, sorts before this one.
            return 1;
        }
    }
}
