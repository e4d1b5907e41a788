/*
 * Models a chassis as a device that holds a list of modules. It exposes the port names of all its
 * modules as one flat list, and orders chassis by comparing their user aliases with
 * NaturalCompareTo.
 */
using System.Collections.Generic;

namespace NationalInstruments.Config.cDAQSync
{
    public class Chassis : cDAQDevice, System.IComparable
    {
        private List<Module> _modules = new List<Module>();

        public List<Module> Modules
        {
            get { return _modules; }
            set { _modules = value; }
        }

        /// <summary>
        /// The list is rebuilt on every read. Modules are taken in list order, and each module's
        /// input ports come before its output ports, so modules A and B give A/port0, A/port1,
        /// A/port2, B/port0, B/port1, B/port2.
        /// </summary>
        public List<string> Ports
        {
            get
            {
                List<string> ports = new List<string>();

                foreach (Module module in Modules)
                {
                    ports.AddRange(module.InputPorts);
                    ports.AddRange(module.OutputPorts);
                }

                return ports;
            }

        }

        public bool SupportscDAQSync { get; set; }

        /// <summary>
        /// A null argument or one that is not a Chassis sorts before this instance (returns 1);
        /// otherwise two chassis are ordered by NaturalCompareTo on UserAlias.
        /// </summary>
        public int CompareTo(object obj)
        {
            Chassis chassis = obj as Chassis;
            if (this == null)
            {
                if (chassis == null)
                { return 0; }
                return -1;
            }

            if (chassis == null) { return 1; }

            return this.UserAlias.NaturalCompareTo(chassis.UserAlias);
        }
    }
}
