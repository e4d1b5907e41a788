/*
 * Models a module as a device with a slot number and fixed port names built from its user alias,
 * and orders modules by slot number.
 */
using System.Collections.Generic;

namespace NationalInstruments.Config.cDAQSync
{
    public class Module : cDAQDevice, System.IComparable
    {
        public int SlotNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Always returns two outputs, prefixed by the alias: Mod1 gives Mod1/port1 and Mod1/port2.
        /// A new list is built on each read, so changes made to it are not kept.
        /// </summary>
        public List<string> OutputPorts
        {
            get
            {
                return new List<string>()
                {
                    UserAlias + "/port1",
                    UserAlias + "/port2"
                };
            }
        }

        /// <summary>
        /// The single input port is always port0.
        /// </summary>
        public List<string> InputPorts
        {
            get
            {
                return new List<string>()
                {
                    UserAlias + "/port0"
                };
            }
        }

        /// <summary>
        /// A null argument or one that is not a Module sorts before this one; otherwise lower slot
        /// numbers come first.
        /// </summary>
        public int CompareTo(object obj)
        {
            Module module = obj as Module;
            if (this == null)
            {
                if (module == null) 
                { return 0; }
                return -1;
            }

            if (module == null) { return 1; }

            return SlotNumber.CompareTo(module.SlotNumber);
        }
    }
}
