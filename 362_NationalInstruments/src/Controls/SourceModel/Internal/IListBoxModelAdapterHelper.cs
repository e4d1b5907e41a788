/*
 * Keeps a list box model's multiple-selection flag and its value type consistent with each other.
 * Turning multiple selection on while the value type is primitive switches the type to a
 * one-dimensional Int32 array. Setting a primitive type while multiple selection is on turns the
 * flag off. Each actual type change also retypes the owned Value data item and resets its default
 * to an empty selection. The nested moderator decides which diagram types may bind to Value,
 * translating between a scalar Int32 and an Int32 array.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    internal static class IListBoxModelAdapterHelper
    {
        public static void SetAllowMultipleSelection(this IListBoxModelAdapter model, bool newValue)
        {
            // The previous value is read before the write so the change check below compares
            // against what was stored.
            var oldValue = model.AllowMultipleSelection;

            ((UIModel)model).SetOrReplaceImmediateValue(model.AllowMultipleSelectionSymbol, newValue);

            if (newValue != oldValue)
            {
                // Only turning the flag on changes the type; for example, going from false to true
                // with an Int32 value type sets Int32Array1D, while turning it off keeps the array
                // type.
                if (model.AllowMultipleSelection)
                {
                    if (model.ValueType.IsPrimitive())
                    {
                        model.SetValueType(PFTypes.Int32Array1D);
                    }
                }
            }
        }

        public static void SetValueType(this IListBoxModelAdapter model, ValriTor newValue)
        {
            var oldValue = model.ValueType;

            ((UIModel)model).SetOrReplaceImmediateValue(model.ValueTypeSymbol, newValue);

            if (newValue != oldValue)
            {
                // Listeners are told of the change before the data item is retyped.
                model.OnTypeChanged(oldValue, newValue);
                model.UpdateDataItemType(newValue);

                // This is the reverse of the rule in SetAllowMultipleSelection: switching to Int32
                // while multiple selection is on clears the flag.
                if (newValue.IsPrimitive() && model.AllowMultipleSelection)
                {
                    model.AllowMultipleSelection = false;
                }
            }
        }

        public static void UpdateDataItemType(this IListBoxModelAdapter model, ValriTor type)
        {
            var bindable = ((UIModel)model).ToBindable();
            bindable.SetOwnedDataType(model.ValueSymbol, type);

            var defaultProvider = bindable.GetDefaultValueProvider();

            if (defaultProvider != null)
            {
                // The cast to object is needed because int and int[] have no common type for the
                // conditional; arrays default to an empty array and scalars to -1.
                defaultProvider.DefaultValue = type.IsArray() ? EmptyArraySelection : (object)EmptySelection;
                // This applies the new default at once, so the stored value matches the new type.
                defaultProvider.ResetToDefault();
            }
        }

        /// <summary>
        /// A scalar selection of -1 means that no item is selected.
        /// </summary>
        internal const int EmptySelection = -1;
        internal static readonly int[] EmptyArraySelection = new int[0];

        internal class ListBoxModelAdapterPropertyTypeModerator : PropertyTypeModerator
        {
            /// <summary>
            /// This is a snapshot taken at construction, so later type changes on the model are not
            /// seen by this moderator.
            /// </summary>
            private readonly ValriTor valueType;

            public ListBoxModelAdapterPropertyTypeModerator(IListBoxModelAdapter model)
                : base(model as UIModel)
            {
                this.valueType = model.ValueType;
            }

            public override string DefaultProperty
            {
                get
                {
                    return "Value";
                }
            }

            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
            {
                get
                {
                    // An unknown type gives no default binding behavior.
                    if (this.valueType.IsUnknown())
                    {
                        return null;
                    }
                    else
                    {
                        return new PropertyBindingBehavior(this.valueType, adaptToDiagramType: true);
                    }
                }
            }

            /// <inheritdoc/>
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (propertyName == "Value")
                {
                    ValriTor newType = newBehavior.DataType;
                    // For example, a current type of Int32[] bound to a double reports
                    // compatibility as scalar Int32.
                    if (this.valueType.IsArrayOfType(t => t.IsInt32(), 1) &&
                        newType.IsNumeric())
                    {
                        return new PropertyTypeCompatibilityResult(PFTypes.Int32);
                    }
                    else if (
                        this.valueType.IsInt32() &&
                        newType.IsArrayOfType(t => t.IsNumeric(), 1))
                    {
                        // A scalar Int32 bound to any numeric one-dimensional array reports
                        // compatibility as Int32Array1D.
                        return new PropertyTypeCompatibilityResult(PFTypes.Int32Array1D);
                    }
                }

                // Every other property, and every other type pairing for Value, is incompatible.
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }
        }
    }
}
