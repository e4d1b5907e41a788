/*
 * Declares the parsing side of a buffered session. Each Scan overload takes a format specifier and
 * hands what it parses to a char, int, double, StringBuilder or typed-array receiver. Flush is the
 * only member that does not parse.
 */
#region Using directives

using System.Text;

using NationalInstruments;

#endregion

namespace NationalInstruments.VisaNS.Internal
{
	#region IBufferedReader interface
	
    internal interface IBufferedReader
	{
        /// <summary>
        /// The StringBuilder and array overloads pass count by ref, so an implementation can both
        /// read it and change it for the caller.
        /// </summary>
        void Scan(string scanSpecifier, ref int count, StringBuilder receiver);

        void Scan(string scanSpecifier, out char receiver);
        void Scan(string scanSpecifier, out int receiver);
        void Scan(string scanSpecifier, out double receiver);
        /// <summary>
        /// This overload takes no receiver, so nothing parsed is handed back to the caller.
        /// </summary>
        void Scan(string scanSpecifier);
        void Scan(string scanSpecifier, ref int count, byte[] receiver);
        void Scan(string scanSpecifier, ref int count, short[] receiver);
        void Scan(string scanSpecifier, ref int count, ushort[] receiver);
        void Scan(string scanSpecifier, ref int count, int[] receiver);
        void Scan(string scanSpecifier, ref int count, uint[] receiver);
        void Scan(string scanSpecifier, ref int count, float[] receiver);
        void Scan(string scanSpecifier, ref int count, double[] receiver);
        void Scan(string scanSpecifier, ref int count, sbyte[] receiver);

        void Flush();
    }
    #endregion
}
