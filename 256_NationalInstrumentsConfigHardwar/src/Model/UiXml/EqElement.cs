using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This is a logic element that represents a test for equality.
    /// 
    /// <EQ sys_attr="sys_attr_location" value="someValue"></EQ>
    /// 
    /// Then this test is true if and only if the sys_attr_location()[index] location exists and has such a value.
    /// 
    /// This also incorporates the logic for a dynamic length array that matches any value inside the array range, so
    /// if the property location has path 'MyParent.MyObject.MyProperty', and the count tag is MyParent.MyObject.NumberOfMyPropertys
    /// then we will go through every X where X is in [0, NumberOfMyPropertys) until we find one that matches.  If none of those match it's considered
    /// false.  Similarly, if NumberOfMyPropertys doesn't exist, it is considered false.  Furthermore, these expressions like <hasElement sys_attr="MyParent.MyObject.MyProperty" altTag="AltSysAttr"></hasElement>
    /// should also return true if the alternate sys_attr tag property bag passed in provides the value being checked for.
    /// </summary>
    internal class EqElement : PropertyLogicElement
    {
        /// <summary>
        /// Gets or sets the expected value.
        /// </summary>
        public string ExpectedValue { get; set; }
        /// <summary>
        /// Gets or sets the count tag to use for the dynamic length array case.
        /// </summary>
        public AttributeTag CountTag { get; set; }

        /// <summary>
        /// Implments the test for equality.  It handles conventional property cases where all data is on the property and there is only one element
        /// as well as the case where the data is in an array, when we must have a countTag (i.e. "MyParent.MyObject.MyPropertys") then we'll iterate over every
        /// element of the array from [0,count) until we find one that matches the test.
        /// </summary>
        /// <param name="bag">The PropertyBag.</param>
        /// <returns>True if the test for equality returned true, otherwise false.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "7-way switch")]
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag altTag)
        {
            // Without a count tag this is a single-property test. The dynamic array case is used
            // only when a count tag is set.
            if (CountTag == AttributeTag.None)
            {
                AttributeTag tagToUse;
                if (HasProperty(bag, altTag, out tagToUse))
                {
                    return EvaluateForSingleProperty(bag, tagToUse);
                }
            }
            else if (bag.ContainsProperty(CountTag))
            {
                // A count of zero, or a missing count tag, makes the test false.
                var count = (int)bag[CountTag];
                for (var i = 0; i < count; i++)
                {
                    // The array case walks SysAttr plus each index and ignores both the alternate
                    // tag and Index.
                    if (EvaluateForSingleProperty(bag, SysAttr + i))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is eq] [the specified bag].
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="tagToUse">The tag to use.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "To many cases in logic we're trying to test")]
        private bool EvaluateForSingleProperty(PropertyBag bag, AttributeTag tagToUse)
        {
            var isEq = false;

            var type = bag[tagToUse].Type;
            switch (type)
            {
                case PropertyType.Boolean:
                    isEq = MatchesPrimitive<bool>(bag, tagToUse);
                    break;
                case PropertyType.Double:
                    isEq = MatchesPrimitive<double>(bag, tagToUse);
                    break;
                case PropertyType.Int32:
                    isEq = MatchesPrimitive<int>(bag, tagToUse);
                    break;
                case PropertyType.UInt32:
                    isEq = MatchesPrimitive<uint>(bag, tagToUse);
                    break;
                case PropertyType.DeviceModel:
                    // Device models compare through SysProperty's own equality after converting
                    // the expected text.
                    isEq = bag[tagToUse] == (SysProperty)ExpectedValue;
                    break;
                case PropertyType.Text:
                    isEq = (string)bag[tagToUse] == ExpectedValue;
                    break;
                case PropertyType.Guid:
                    Guid exp;
                    // Expected text that is not a valid GUID makes the test false.
                    if (Guid.TryParse(ExpectedValue, out exp))
                    {
                        isEq = exp == (Guid)bag[tagToUse];
                    }
                    break;
                case PropertyType.DateTime:
                    isEq = MatchesPrimitive<DateTime>(bag, tagToUse);
                    break;
                // Other property types never count as equal.
                default:
                    break;
            }
            return isEq;
        }

        /// <summary>
        /// Matches the primitive types.
        /// </summary>
        /// <typeparam name="T">Type we know the value already is.</typeparam>
        /// <returns>True if both the value of the expected value and actual value are the same after casting to type T.</returns>
        private bool MatchesPrimitive<T>(PropertyBag bag, AttributeTag sysAttr)
        {
            try
            {
                // The expected text is converted with the invariant culture, and text that cannot be
                // parsed makes the test false. A conversion error of any other kind is not caught.
                object objExpected = Convert.ChangeType(ExpectedValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return bag[sysAttr].Equals(objExpected);
            }
            catch (FormatException)
            {
                return false;
            }
        }

    }
}
