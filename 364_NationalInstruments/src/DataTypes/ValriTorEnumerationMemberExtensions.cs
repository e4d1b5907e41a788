using System;
using System.Globalization;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Written new (362's enum selector and 309's enum behavior and literal factory ask it; declared nowhere): the value
    /// of an enumeration's member.
    /// </summary>
    public static class ValriTorEnumerationMemberExtensions
    {
        /// <summary>
        /// Gets the value of an enumeration member (a member of <see cref="ValriTor.GetMembers"/>) as the given type.
        /// </summary>
        /// <typeparam name="T">The numeric type the value is read as.</typeparam>
        /// <param name="enumerationMember">The member.</param>
        /// <returns>The value.</returns>
        public static T GetEnumerationValue<T>(this ValriTor enumerationMember)
        {
            return (T)Convert.ChangeType(enumerationMember.GetValue(), typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
