using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;

// Written new (no part declares them): the data type configurators of fixed-point and complex fixed-point types that
// 381's float-to-fixed conversion tool finds among the host's exports (one of each) and offers in its type galleries.
// The settings dialogs they would open are not in the tree.
namespace NationalInstruments.Design
{
    /// <summary>The configurator of fixed-point data types.</summary>
    [Export(typeof(IDataTypeConfigurator))]
    public class FixedPointConfigurator : IDataTypeConfigurator
    {
        /// <inheritdoc />
        public bool IsCompatibleType(ValriTor dataType) => dataType.IsAnyRealFixedPoint();
    }

    /// <summary>The configurator of complex fixed-point data types.</summary>
    [Export(typeof(IDataTypeConfigurator))]
    public class ComplexFixedPointConfigurator : IDataTypeConfigurator
    {
        /// <inheritdoc />
        public bool IsCompatibleType(ValriTor dataType) => dataType.IsAnyComplexFixedPoint();
    }
}
