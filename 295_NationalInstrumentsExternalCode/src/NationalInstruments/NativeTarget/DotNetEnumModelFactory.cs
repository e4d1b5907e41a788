using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Factory for .NET EnumType composite host creation.
    /// </summary>
    public static class DotNetEnumModelFactory
    {
        /// <summary>
        /// Creates controls appropriate for .NET enums
        /// and bulk-inserts the controls into the createControlContext.
        /// </summary>
        /// <param name="host">The composition host used for type creation, etc.</param>
        /// <param name="createControlContext">Control builder context.</param>
        /// <param name="type">The type whose control is being created.</param>
        /// <returns>Merge script build result.</returns>
        public static Task<IEnumerable<MergeScriptBuildResult>> CreateControlForDotNetEnumTypeAsync(ICompositionHost host, CreateControlContext createControlContext, ValriTor type)
        {
            // The builder is fetched before the branches so the final call runs even when neither
            // branch added a model.
            var controlBuilder = ControlBuilder.GetControlBuilder(host);
            // An enumeration gets a single ring; an array of enumerations gets an array viewer
            // whose element is a ring. Any other type adds no model, and the builder still runs
            // with the context unchanged.
            if (type.IsEnumeration())
            {
                // Terminal is not an array, so create and configure just the ring
                RingSelectorModel ringModel = CreateAndConfigureRingSelectorModel(type, host);
                createControlContext.AddControlModel(ringModel);
            }
            else if (type.IsArray())
            {
                // Create and configure both an array control and a ring control
                ArrayViewerModel arrayViewerModel = CreateArrayViewerModel(type.GetElementType(), host);
                createControlContext.AddControlModel(arrayViewerModel);
            }

            return controlBuilder.CreateControlAsync(createControlContext);
        }

        /// <summary>
        /// Creates a control and a ring literal appropriate for .NET enums
        /// </summary>
        /// <param name="host">The composition host used for type creation, etc.</param>
        /// <param name="type">The type whose ring behavior is being created.</param>
        /// <returns>An appropriately configured ring behavior.</returns>
        public static IControlModel CreateAndConfigureRingBehaviorForDotNetEnumType(ICompositionHost host, ValriTor type)
        {
            // Stays null for types that are neither enumerations nor arrays, so callers must
            // handle a null result.
            IControlModel ringModel = null;
            // must create a new array literal if the terminal is an array.
            if (type.IsEnumeration())
            {
                // this constant is not an array, so create a ring litearl
                ringModel = CreateAndConfigureLiteralWithRingBehavior(type).Components.OfType<RingBehavior>().First();
            }
            else if (type.IsArray())
            {
                // The element type configures the ring, while the full array type becomes the
                // literal's data type.
                ringModel = CreateArrayLiteral(type.GetElementType(), type);
            }

            return ringModel;
        }

        private static void ConfigureRingControlForDotNetEnumType(ValriTor enumType, IRingSelectorModel ringSelectorModel)
        {
            Dictionary<string, object> enumNameValuePairs = GetEnumNameAndValuePairs(enumType);
            // False selects control selector entries rather than constant entries.
            ConfigureRingModelFromDotNetEnumNameAndValues(ringSelectorModel, enumNameValuePairs, enumType.GetDataType(), false);
        }

        private static void ConfigureRingLiteralForDotNetEnumType(ValriTor enumType, IRingSelectorModel ringSelectorModel)
        {
            Dictionary<string, object> enumNameValuePairs = GetEnumNameAndValuePairs(enumType);
            // True selects constant entries, because this ring sits on a literal rather than on a
            // control.
            ConfigureRingModelFromDotNetEnumNameAndValues(ringSelectorModel, enumNameValuePairs, enumType.GetDataType(), true);
        }

        private static ArrayLiteral CreateArrayLiteral(ValriTor enumType, ValriTor terminalType)
        {
            // The array literal should have an enum type element, and the correct array behavior, and its array element should be the ring literal
            var literal = CreateAndConfigureLiteralWithRingBehavior(enumType);

            // The array behavior must carry the element type separately from the literal's own
            // array data type.
            var arrayBehavior = ArrayBehavior.Create(ElementCreateInfo.ForNew);
            arrayBehavior.ElementType = enumType.GetDataType();
            var arrayLiteral = ArrayLiteral.Create(ElementCreateInfo.ForNew);
            arrayLiteral.AddLiteralFacade(arrayBehavior);
            arrayLiteral.ArrayElement = literal;
            // Set last, after the facade and element are attached, so the literal ends up typed as
            // the whole terminal array.
            arrayLiteral.DataType = terminalType;

            return arrayLiteral;
        }

        private static ArrayViewerModel CreateArrayViewerModel(ValriTor enumType, ICompositionHost host)
        {
            RingSelectorModel ringModel = CreateAndConfigureRingSelectorModel(enumType, host);

            ArrayViewerModel arrayModel = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            arrayModel.ArrayElement = ringModel;
            return arrayModel;
        }

        // The ring model could be an array ring model
        private static void ConfigureRingModelFromDotNetEnumNameAndValues(IRingSelectorModel ringSelectorModel, Dictionary<string, object> enumNameValuePairs, ValriTor controlModelValueType, bool configureLiteral)
        {
            if (ringSelectorModel == null)
            {
                return;
            }

            // Enum values may be sparse or unordered, and only defined members may be chosen,
            // which is why these two flags are set.
            ringSelectorModel.AllowNonSequentialValues = true;
            ringSelectorModel.AllowUndefinedValueEntry = false;

            foreach (var kvp in enumNameValuePairs)
            {
                // Insert info for each enum in the ring control information
                ISelectorInfoModel selectorInfoModel;
                if (!configureLiteral)
                {
                    selectorInfoModel = RingSelectorInfoModel.Create(ElementCreateInfo.ForNew);
                }
                else
                {
                    selectorInfoModel = RingConstantInfo.Create(ElementCreateInfo.ForNew);
                }

                selectorInfoModel.DisplayValue = kvp.Key;
                selectorInfoModel.Value = kvp.Value;
                selectorInfoModel.ValueType = controlModelValueType;
                ringSelectorModel.AddSelectorInfo(selectorInfoModel);
            }
        }

        /// <summary>
        /// Keyed by member name; a repeated name keeps the value of its last member. Enum members
        /// that share one value stay separate entries.
        /// </summary>
        private static Dictionary<string, object> GetEnumNameAndValuePairs(ValriTor enumType)
        {
            Dictionary<string, object> valuesDictionary = new Dictionary<string, object>();
            foreach (var member in enumType.GetMembers())
            {
                valuesDictionary[member.GetName()] = DataServices.ConvertData(member.GetEnumerationValue<uint>(), enumType.GetDataType());
            }

            return valuesDictionary;
        }

        private static Literal CreateAndConfigureLiteralWithRingBehavior(ValriTor enumType)
        {
            var ringBehavior = RingBehavior.Create(ElementCreateInfo.ForNew);
            ConfigureRingLiteralForDotNetEnumType(enumType, ringBehavior);
            var constantLiteral = Literal.Create(ElementCreateInfo.ForNew);
            constantLiteral.DataType = enumType.GetDataType();
            constantLiteral.AddLiteralFacade(ringBehavior);
            return constantLiteral;
        }

        private static RingSelectorModel CreateAndConfigureRingSelectorModel(ValriTor enumType, ICompositionHost host)
        {
            // Unlike the literal path, the control is created with the host.
            RingSelectorModel ringModel = RingSelectorModel.Create(new ElementCreateInfo(host));
            ConfigureRingControlForDotNetEnumType(enumType, ringModel);
            ringModel.ValueType = enumType.GetDataType();
            return ringModel;
        }
    }
}
