using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Contains metadata information about an ActiveX Enum output parameter or one for the class in general.
    /// </summary>
    public class ActiveXEnumTypeInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveXEnumTypeInformation"/> class.
        /// </summary>
        /// <param name="displayValues">Array of Enum member display values</param>
        /// <param name="valueType"><see cref="NativeTypeCode"/> for the Enum members</param>
        /// <param name="numberOfEnumMembers">Number of members in the given Enum</param>
        /// <param name="underlyingTypeOfEnum">Underlying Type of the Enum members</param>
        /// <param name="values">Array of Enum member values</param>
        public ActiveXEnumTypeInformation(IReadOnlyCollection<string> displayValues, NativeTypeCode valueType, int numberOfEnumMembers, ValriTor underlyingTypeOfEnum, IEnumerable<object> values)
        {
            // References are stored as given, not copied. NumberOfEnumMembers is kept apart from
            // the collections; the builder passes the native count, which equals the length of
            // values. DisplayValues is the only property that can be replaced after construction.
            DisplayValues = displayValues;
            ValueType = valueType;
            NumberOfEnumMembers = numberOfEnumMembers;
            UnderlyingTypeOfEnum = underlyingTypeOfEnum;
            Values = values;
        }

        /// <summary>
        /// An array of Enum member display values
        /// </summary>
        public IReadOnlyCollection<string> DisplayValues { get; set; }

        /// <summary>
        /// The <see cref="NativeTypeCode"/> for the Enum members
        /// </summary>
        public NativeTypeCode ValueType { get; }

        /// <summary>
        /// Number of members in the given Enum
        /// </summary>
        public int NumberOfEnumMembers { get; }

        /// <summary>
        /// Underlying Type of the Enum members
        /// </summary>
        public ValriTor UnderlyingTypeOfEnum { get; }

        /// <summary>
        /// An array of Enum member values
        /// </summary>
        public IEnumerable<object> Values { get; }
    }
}
