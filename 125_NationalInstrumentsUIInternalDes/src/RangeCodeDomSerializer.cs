/*
 * Turns a Range into CodeDOM for designer-generated code. A range spanning negative to positive
 * infinity becomes a reference to the static Range.All field, and any other range becomes a new
 * Range(minimum, maximum) expression. A value that isn't a Range is passed to the base serializer.
 */
using System;
using System.CodeDom;
using System.ComponentModel.Design.Serialization;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class RangeCodeDomSerializer : NationalInstruments.Internal.Design.AbstractCodeDomSerializer
    {
        protected override Type ObjectType
        {
            get
            {
                return typeof(Range);
            }
        }

        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            object result = null;
            Range range = value as Range;

            if (range != null)
            {
                // Both bounds must be infinite; a half-infinite range such as (-Infinity, 5) falls
                // to the else branch and is written bound by bound.
                if (Double.IsNegativeInfinity(range.Minimum) && Double.IsPositiveInfinity(range.Maximum))
                {
                    result = SerializeStaticFieldExpression(manager, typeof(Range), "All");
                }
                else
                {
                    CodeExpression minimum = SerializeDoubleValueExpression(manager, range.Minimum);
                    CodeExpression maximum = SerializeDoubleValueExpression(manager, range.Maximum);

                    result = new CodeObjectCreateExpression(typeof(Range), minimum, maximum);
                }
            }
            else
            {
                result = base.Serialize(manager, value);
            }

            return result;
        }
    }
}
