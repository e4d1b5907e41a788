namespace NationalInstruments.Dfir.Transforms
{
    using System;
    using CommonModel;
    using DataTypes;
    using DataValues;
    using ExecutionFramework;

    /// <summary>
    /// A tuple that represents the three shift registers in a CORDIC loop
    /// </summary>
    public class CordicTerminals : Tuple<Terminal, Terminal, Terminal>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CordicTerminals"/> class.
        /// </summary>
        /// <param name="realShiftRegister">shift register in the real branch</param>
        /// <param name="imaginaryShiftRegister">shift register in the imaginary branch</param>
        /// <param name="phaseShiftRegister">shift register in the phase branch</param>
        public CordicTerminals(Terminal realShiftRegister, Terminal imaginaryShiftRegister, Terminal phaseShiftRegister)
            : base(realShiftRegister, imaginaryShiftRegister, phaseShiftRegister)
        {
        }

        /// <summary>
        /// Gets the shift register in the real (X) branch
        /// </summary>
        public Terminal XTerminal
        {
            // Item1 is the real shift register passed first to the constructor.
            get
            {
                return Item1;
            }
        }

        /// <summary>
        /// Gets the shift register in the y branch
        /// </summary>
        public Terminal YTerminal
        {
            // Item2 is the imaginary shift register, exposed here under the Y name.
            get
            {
                return Item2;
            }
        }

        /// <summary>
        /// Gets the shift register in the phase branch
        /// </summary>
        public Terminal PhaseTerminal
        {
            // Item3 is the phase shift register; the order of constructor arguments fixes this
            // mapping.
            get
            {
                return Item3;
            }
        }
    }
}
