using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines operations for a numeric text box interactor.
    /// </summary>
    internal interface INumericTextBaseOperations<TValue>
    {
        /// <summary>
        /// Gets a value indicating if this descriptor can perform composite operations.
        /// </summary>
        bool IsCompositeDataType { get; }

        /// <summary>
        /// Gets a value indicating if this descriptor is of a continuous data type.
        /// </summary>
        bool IsContinuousDataType { get; }

        /// <summary>
        /// Gets a value indicating if this descriptor can perform arithmetic operations with negative arguments.
        /// </summary>
        bool IsSignedDataType { get; }

        /// <summary>
        /// Tries to offset the value by one, in the following order of operations:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// If the data type implements <see cref="IComposite{TMember}"/>, do a composite offset.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// Otherwise, add <see cref="OpNumeric.GetIntegerMagnitude(TValue)"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// If either of these operations causes an exception, <c>value</c> is returned unmodified.
        /// </description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="value">
        /// The value from which to add or subtract.
        /// </param>
        /// <param name="addOffset">
        /// Whether to add the offset or subtract the offset.
        /// </param>
        /// <returns>
        /// The value with an offset applied or, if that would cause an exception, the original value.
        /// </returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TValue TryOffsetByOne(TValue value, bool addOffset);
    }
}
