using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation
{
    /// <summary>
    /// Represents errors that occur during the run of a diagram that aren't
    /// perceived as critical.
    /// </summary>
    [Guid("B827EBB5-C062-46BC-8987-3FD0026CA4B8")]
    [Serializable]
    public class SimulationException : Exception
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public SimulationException() : base()
        {
        }

        /// <summary>
        /// The constructor setting the message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SimulationException(string message) : base(message)
        {
        }
    }
}
