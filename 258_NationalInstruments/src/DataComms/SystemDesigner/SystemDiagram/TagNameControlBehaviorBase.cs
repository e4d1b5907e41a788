/*
 * Base for the tag name-control behaviors. It supplies the tag constant and control glyphs and
 * adapts a tag reference type to the filters stored in the instance data. Four boolean interface
 * filters add or remove interface constraints. A shape filter then reshapes the reference's
 * element type into a scalar, a variable array or a fixed-size array. Finally, an optional
 * data-type filter replaces the element while keeping the chosen array shape.
 */
using System;
using System.Globalization;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    internal abstract class TagNameControlBehaviorBase : DataCommsNameControlBehaviorBase
    {
        protected TagNameControlBehaviorBase(string className, DataCommsNameControlProvider provider)
            : base(className,
                   "VI/Design/Resources/TagConstantGlyph_16x16.xml",
                   "VI/Design/Resources/TagControlGlyph_24x24.xml",
                   provider)
        {
        }

        /// <summary>
        /// Steps run in order: capture the current element type, apply the interface filters, apply
        /// the shape filter, then apply the data-type filter.
        /// </summary>
        public override ValriTor GetDataTypeWithIONameConstantFilters(ValriTor initialType, InstanceDataDictionary instanceData)
        {
            var returnType = initialType;

            // Get the constant/control dataType.
            instanceData.TryGetValue("ElementDataTypeFilter", out object constantDataType);

            // Get the element shape filter.
            instanceData.TryGetValue("ElementShapeFilter", out var constantElementShape);

            // The element stays Unset when the type has no reference element, and that skips the
            // whole shape step.
            var elementToSpecializeWith = ValriTor.Unset;
            if (returnType.HasReferenceElementType())
            {
                elementToSpecializeWith = returnType.GetReferenceElementType();
            }

            returnType = AddOrRemoveInterfaceBasedOnFilterName(returnType, instanceData, "ReadInterfaceFilter", TagInterfaces.IsTagReadInterface, TagInterfaces.TagReadInterface);
            returnType = AddOrRemoveInterfaceBasedOnFilterName(returnType, instanceData, "WriteInterfaceFilter", TagInterfaces.IsTagWriteInterface, TagInterfaces.TagWriteInterface);
            returnType = AddOrRemoveInterfaceBasedOnFilterName(returnType, instanceData, "TimestampsInterfaceFilter", TagInterfaces.IsTagTimestampsInterface, TagInterfaces.TagTimestampsInterface);
            returnType = AddOrRemoveInterfaceBasedOnFilterName(returnType, instanceData, "DeterministicAccessInterfaceFilter", TagInterfaces.IsTagDeterministicAccessInterface, TagInterfaces.TagDeterministicAccessInterface);

            if (constantElementShape != null && elementToSpecializeWith != ValriTor.Unset)
            {
                // A Scalar shape unwraps an array element to its item type. For example, Int32[]
                // becomes Int32, while a scalar element is left unchanged.
                if (constantElementShape.ToString() == ElementShape.Scalar)
                {
                    if (elementToSpecializeWith.IsArray())
                    {
                        elementToSpecializeWith = elementToSpecializeWith.GetElementType();
                        returnType = returnType.SpecializeReferenceType(elementToSpecializeWith);
                    }
                }
                else
                {
                    // Get the constant array size
                    instanceData.TryGetValue("ElementShapeArraySizeFilter", out var arraySizeFilter);
                    // Without a size filter, a scalar becomes a variable array, and a fixed-size
                    // array becomes a variable array of the same item type. A variable array is
                    // unchanged.
                    if (arraySizeFilter == null)
                    {
                        if (!elementToSpecializeWith.IsArray())
                        {
                            elementToSpecializeWith = elementToSpecializeWith.MakeArray();
                            returnType = returnType.SpecializeReferenceType(elementToSpecializeWith);
                        }
                        else if (elementToSpecializeWith.IsFixedSizeArray())
                        {
                            elementToSpecializeWith = elementToSpecializeWith.GetElementType().MakeArray();
                            returnType = returnType.SpecializeReferenceType(elementToSpecializeWith);
                        }
                    }
                    else if (!elementToSpecializeWith.IsArray())
                    {
                        elementToSpecializeWith = elementToSpecializeWith.MakeFixedSizeArray(
                            Convert.ToInt32(
                                arraySizeFilter.ToString(),
                                CultureInfo.InvariantCulture));
                        returnType = returnType.SpecializeReferenceType(elementToSpecializeWith);
                    }
                    else
                    {
                        elementToSpecializeWith = elementToSpecializeWith.GetElementType().MakeFixedSizeArray(
                            Convert.ToInt32(
                                arraySizeFilter.ToString(),
                                CultureInfo.InvariantCulture));
                        returnType = returnType.SpecializeReferenceType(elementToSpecializeWith);
                    }
                }
            }

            // Applied last so the array shape chosen above is kept, including any fixed size,
            // around the filtered data type. A value that is not an ValriTor makes the cast throw
            // InvalidCastException.
            if (constantDataType != null)
            {
                // For example, with a fixed-size 4 Int32 element and a Double filter, the
                // reference is specialized to a fixed-size 4 Double array.
                returnType = returnType.SpecializeReferenceType(
                    elementToSpecializeWith.IsArray()
                        ? (elementToSpecializeWith.IsFixedSizeArray()
                            ? ((ValriTor)constantDataType).MakeFixedSizeArray(elementToSpecializeWith.GetOneDimFixedSize())
                            : ((ValriTor)constantDataType).MakeArray())
                        : (ValriTor)constantDataType);
            }

            return returnType;
        }

        /// <summary>
        /// Applies one boolean filter. True adds the interface constraint when checkFunction says
        /// it is missing; false removes it when present; an absent filter leaves the type
        /// unchanged.
        /// </summary>
        private static ValriTor AddOrRemoveInterfaceBasedOnFilterName(
            ValriTor type,
            InstanceDataDictionary instanceDataDictionary,
            string filterName,
            Func<ValriTor, bool> checkFunction,
            ValriTor interfaceType)
        {
            // The stored value is unboxed to bool, so a filter value of any other type throws
            // InvalidCastException.
            if (instanceDataDictionary.TryGetValue(filterName, out var filterValue))
            {
                if ((bool)filterValue && !checkFunction(type))
                {
                    return type.AddConstraintToGenericTypeWithConstraints(interfaceType);
                }

                if (!(bool)filterValue && checkFunction(type))
                {
                    return type.RemoveConstraintFromGenericTypeWithConstraints(interfaceType);
                }
            }

            return type;
        }
    }
}
