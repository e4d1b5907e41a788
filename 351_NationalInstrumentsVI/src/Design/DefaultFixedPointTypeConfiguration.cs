using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Configuration of a default fixed point type for use when converting a non-fixedpoint type to fixed point.
    /// </summary>
    public class DefaultFixedPointTypeConfiguration : IDefaultTypeConfiguration
    {
        /// <summary>
        /// These are fixed at construction and used unchanged for every type this instance
        /// produces.
        /// </summary>
        private bool _isSigned;
        private short _left;
        private short _right;

        /// <summary>
        /// Constructor for DefaultFixedPointTypeConfiguration.
        /// </summary>
        /// <param name="isSigned">Whether or not fixed point number should be signed.</param>
        /// <param name="left">Number of bits left of decimal point.</param>
        /// <param name="right">Number of bits right of decimal point.</param>
        public DefaultFixedPointTypeConfiguration(bool isSigned = true, short left = 2, short right = 16)
        {
            // With the defaults, the type is signed with 2 bits left and 16 bits right of the
            // point.
            _isSigned = isSigned;
            _left = left;
            _right = right;
        }

        /// <summary>
        /// Implements the IDefaultTypeConfiguration interface to provide the default type for this node type.
        /// </summary>
        /// <param name="fromType">non-fixedpoint type to convert to fixed point (if it is not fixed point already)</param>
        /// <param name="toType">type to match if fromType is already fixed point or complext fixed point</param>
        /// <returns>a fixed point type that may be same as fromType or toType, or a new fixed point type</returns>
        public ValriTor DefaultType(ValriTor fromType, ValriTor toType)
        {
            // A type that is already fixed point, real or complex, is not rebuilt; the target type
            // is returned as it is.
            if (!fromType.IsAnyFixedPoint())
            {
                if (fromType.IsComplex() || (toType.IsAnyFixedPoint() && !toType.IsAnyRealFixedPoint()))
                {
                    return SolvaNia.Factory.MakeComplexFixedPoint(_isSigned, _left, _right);
                }
                // A real fixed-point type is built for a real source unless the target is a
                // complex fixed-point type.
                return SolvaNia.Factory.MakeFixedPoint(_isSigned, _left, _right);
            }
            return toType;
        }
    }
}
