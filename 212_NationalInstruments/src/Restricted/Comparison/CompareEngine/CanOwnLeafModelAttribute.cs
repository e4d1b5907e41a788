using System;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    #region System Attributes

    /// <summary>
    /// This attribute is used on the Owner under which comparison result can be stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CanOwnLeafModelAttribute : Attribute
    {
		/// <summary>
		/// Check whether the given class has CanOwnLeafModelAttribute.
		/// </summary>
		/// <param name="classType">Type of the class,whose attribute has to be checked.</param>
		/// <returns>True iff the class has CanOwnLeafModelAttribute.</returns>
		public static bool IfClassHasThisAttribute(Type classType)
        {
            // GetCustomAttributes(true) also returns attributes inherited from base classes, so a
            // class whose ancestor carries this attribute returns true as well.
            return classType.GetCustomAttributes(true).Any(a => a is CanOwnLeafModelAttribute);
        }
    }

    #endregion System Attributes
}
