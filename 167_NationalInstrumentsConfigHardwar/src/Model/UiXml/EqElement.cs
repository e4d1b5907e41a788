using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Logic expression evaluation relating to an equals comparison pertaining to a property relative to a card.
    /// </summary>
    internal class EqElement : PropertyLogicElement
    {
        /// <summary>
        /// Gets or sets the expected value.
        /// </summary>
        public string ExpectedValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tag used to internally control count.
        /// </summary>
        public AttributeTag CountTag
        {
            get;
            set;
        }

        /// <summary>
        /// Evaluates the presence and then comparison of the current property in the context of the provided property bag.
        /// </summary>
        /// <param name="bag">The bag to compare against.</param>
        /// <param name="altTag">A tag to be used in place of the trigger tag.</param>
        /// <returns><c>True</c> if the comparison succeeds, <c>false</c> otherwise.</returns>
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag altTag)
        {
            // Without a count tag, one property is tested; with one, every element up to the count
            // is tested.
            if (CountTag == AttributeTag.None)
            {
                AttributeTag tagToUse;

                // Then try to evaluate the property...
                if (HasProperty(bag, altTag, out tagToUse))
                {
                    // An absent property makes the comparison false rather than throwing.
                    return this.EvaluateForSingleProperty(bag, tagToUse);
                }
            }
            else
            {
                if (bag.ContainsProperty(CountTag))
                {
                    // Assumes the count value converts to int; a count of zero or less tests
                    // nothing and gives false.
                    int count = (int)bag[CountTag];
                    for (int i = 0; i < count; i++)
                    {
                        // True as soon as any element matches; the alternate tag is ignored in
                        // this path.
                        if (this.EvaluateForSingleProperty(bag, SysAttr + i))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Evaluates the presence and then comparison of the current property in the context of the provided property bag.
        /// </summary>
        /// <param name="bag">The bag to compare against.</param>
        /// <param name="tagToUse">A tag to be used in place of the trigger tag.</param>
        /// <returns><c>True</c> if the comparison succeeds, <c>false</c> otherwise.</returns>
        private bool EvaluateForSingleProperty(PropertyBag bag, AttributeTag tagToUse)
        {
            bool result = false;

            // ...then try to evaluated based on the data type...
            var valueType = bag[tagToUse].Type;
            switch (valueType)
            {
                case PropertyType.Enum:
                    // Enum values are compared after converting the expected text to a
                    // SysProperty.
                    result = bag[tagToUse] == (SysProperty)this.ExpectedValue;
                    break;
                case PropertyType.Text:
                    result = (string)bag[tagToUse] == this.ExpectedValue;
                    break;
                case PropertyType.Boolean:
                    result = this.MatchesPrimitive<bool>(bag, tagToUse);
                    break;
                case PropertyType.Double:
                    result = this.MatchesPrimitive<double>(bag, tagToUse);
                    break;
                case PropertyType.Int32:
                    result = this.MatchesPrimitive<int>(bag, tagToUse);
                    break;
                case PropertyType.UInt32:
                    result = this.MatchesPrimitive<uint>(bag, tagToUse);
                    break;
                case PropertyType.DateTime:
                    result = this.MatchesPrimitive<System.DateTime>(bag, tagToUse);
                    break;
                case PropertyType.GUID:
                    Guid expectedGuid;
                    // An unparsable expected GUID gives false instead of throwing.
                    if (Guid.TryParse(this.ExpectedValue, out expectedGuid))
                    {
                        result = expectedGuid == (Guid)bag[tagToUse];
                    }

                    break;
            }

            // Types not listed here never match.
            return result;
        }

        /// <summary>
        /// Determines if the associated sys attr matches the expected value.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="bag">The bag in which to pull the property from.</param>
        /// <param name="sysAttr">The associated sys attr.</param>
        /// <returns><c>True</c> if the primitive matches, <c>false</c> otherwise.</returns>
        private bool MatchesPrimitive<T>(PropertyBag bag, AttributeTag sysAttr)
        {
            try
            {
                // The expected text is converted to the property's type first, so "1" matches an
                // Int32 of 1 but not a Double unless the types agree.
                return bag[sysAttr].Equals(Convert.ChangeType(this.ExpectedValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                // Unparsable expected text counts as a mismatch.
                return false;
            }
        }
    }
}
