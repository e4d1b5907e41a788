/*
 * Decides which data types a table's Value property may be bound to, and how a bound type passes
 * through to it. A type qualifies only when it is a rank-two array whose elements are strings or
 * numbers. TableModel's RepresentationType setter uses the same check and throws when it fails.
 * Any property other than Value is reported as a source-model compatibility error and gets no
 * dynamic type.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.SkinProviders;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using RT = NationalInstruments.Controls.Runtime;


namespace NationalInstruments.Controls.SourceModel
{
    public partial class TableModel
    {
        private class LVTablePropertyTypeModerator : PropertyTypeModerator
        {
            /// <summary>
            /// Kept so that the default binding behavior reflects the model's current
            /// representation type at the moment it is asked for.
            /// </summary>
            private readonly TableModel _tableModel;

            public LVTablePropertyTypeModerator(TableModel tableModel)
                : base(tableModel)
            {
                _tableModel = tableModel;
            }

            #region Base Overrides

            public override string DefaultProperty
            {
                get { return TableModel.ValueName; }
            }

            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
            {
                // A new behavior is built on every read, so it follows ElementType changes, which
                // appear here as ElementType made into a rank-two array.
                get { return new PropertyBindingBehavior(_tableModel.RepresentationType, true); }
            }

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName,
                PropertyBindingBehavior newBehavior)
            {
                // Value is the only property this moderator accepts; every other name is rejected
                // before any type is examined.
                if (propertyName != TableModel.ValueName)
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.SourceModelCompatibilityError);

                return new PropertyTypeCompatibilityResult(IsCompatibleType(newBehavior.DataType)
                                                               ? PropertyTypeCompatibility.Compatible
                                                               : PropertyTypeCompatibility.Incompatible);

            }

            /// <summary>
            /// Only string or numeric elements are supported, which matches the two editor kinds
            /// TryGetVisualModelForValriTor creates.
            /// </summary>
            private static bool IsCompatibleElementType(ValriTor type)
            {
                return type.IsString() || type.IsNumeric();
            }

            public static bool IsCompatibleType(ValriTor type)
            {
                // A 2-D string or numeric array passes; a 1-D or 3-D array fails here even when
                // its elements are strings.
                var isArrayOfRankTwo = type.GetRankIfArray() == 2;
                var hasCompatibleElementType = IsCompatibleElementType(type.GetElementTypeIfArray());
                return isArrayOfRankTwo && hasCompatibleElementType;
            }

            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // The result is the same Table control type whatever data type is passed.
                return typeof(NationalInstruments.Controls.Table);
            }

            #endregion

            #region Propagation

            public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
            {
                if (moderatedName == TableModel.ValueName)
                {
                    // The incoming type passes through unchanged for Value; every other moderated
                    // name yields Unset.
                    return newtype;
                }
                return ValriTor.Unset;
            }

            #endregion
        }
    }
}
