/*
 * Bundles a data accessor with the accessor for its valid signal; both are set only by the
 * constructor.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    public class DataValidPair
    {
        public DataAccessor Data { get; private set; }

        public DataAccessor Valid { get; private set; }

        /// <summary>
        /// Neither argument is checked, so either property may hold null.
        /// </summary>
        public DataValidPair(DataAccessor data, DataAccessor valid)
        {
            this.Data = data;
            this.Valid = valid;
        }
    }
}
