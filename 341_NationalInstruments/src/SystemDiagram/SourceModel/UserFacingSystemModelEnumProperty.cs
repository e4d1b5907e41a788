using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements a user facing property that fetches its value from Enums on the <see cref="ISystemModelContent"/>.
    /// </summary>
    public class UserFacingSystemModelEnumProperty : UserFacingSystemModelProperty, IUserFacingListProperty<ISystemModelContent>
    {
        /// <summary>
        /// The enum type of the property values.
        /// </summary>
        private readonly Type _enumType;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFacingSystemModelEnumProperty" /> class.
        /// </summary>
        /// <param name="symbol">The dynamic property symbol.</param>
        /// <param name="enumType">The enum type.</param>
        public UserFacingSystemModelEnumProperty(DynamicPropertySymbol symbol, Type enumType)
            : base(symbol)
        {
            _enumType = enumType;

            // Enum values are shown to the user as their names, for example Red becomes "Red".
            ConvertValueFunction = value => value.ToString();
            ConvertValueBackFunction = value =>
            {
                try
                {
                    // Parsing is case sensitive. A name that does not parse gives null, but a
                    // value that is not a string makes the cast throw InvalidCastException, which
                    // is not caught here.
                    return Enum.Parse(_enumType, (string)value);
                }
                catch (ArgumentException)
                {
                    return null;
                }
            };
        }

        /// <summary>
        /// Gets the list items.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The list items.</returns>
        public IEnumerable<object> GetListItems(ISystemModelContent content)
        {
            // The list holds each enum value once in enum order, converted through
            // ConvertValueFunction, so replacing that function also changes the list items.
            return Enum.GetValues(_enumType).Cast<object>().Select(item => ConvertValueFunction(item));
        }
    }
}
