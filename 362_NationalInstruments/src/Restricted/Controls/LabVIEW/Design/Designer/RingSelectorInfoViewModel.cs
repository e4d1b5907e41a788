/*
 * Builds a SelectorInfo view for a ring selector model and applies the model's value and display
 * value through a helper that is generic over the runtime type of the model's ValueType.
 * CreateView makes the first helper, and a real ValueType change replaces it. A Value change that
 * arrives while the helper's type differs from the model's current type is queued. Queued changes
 * are replayed only after a ValueType change installs a new helper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using PF = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public class RingSelectorInfoViewModel : SelectorInfoViewModel
    {
        public RingSelectorInfoViewModel(Element model) : base(model)
        {}

        /// <summary>
        /// The model is cast with as, so a model that is not a RingSelectorInfoModel fails with a
        /// null reference; Helper must be set here before SetProperty does anything.
        /// </summary>
        public override object CreateView()
        {
            var ringSelectorInfoModel = Model as RingSelectorInfoModel;
            Type valueType = PF.ValriTorToRuntimeType(ringSelectorInfoModel.ValueType);
            SelectorInfo selectorInfo = CreateViewForType(valueType);
            Helper = RingSelectorInfoViewHelper.CreateHelper(valueType, this, selectorInfo);
            return selectorInfo;
        }

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Until CreateView has run, every property change is dropped, including those the base
            // would handle.
            if (Helper == null)
            {
                return;
            }

            SelectorInfo selectorInfo = ProxiedElement as SelectorInfo;
            switch (identifier.Name)
            {
                case "ValueType":
                    {
                        Type newValueType = PF.ValriTorToRuntimeType((ValriTor)value);
                        // Only a real type change builds a new helper and breaks out to the replay
                        // loop; an unchanged type returns without replaying.
                        if (Helper.ValueType != newValueType)
                        {
                            Helper = RingSelectorInfoViewHelper.CreateHelper(newValueType, this, selectorInfo);
                            break;
                        }
                        return;
                    }
                case "Value":
                    {
                        // The model's ValueType may already be new while the helper still has the
                        // old type, for example when Value is applied before ValueType; such a
                        // value waits in the queue.
                        Type type = PF.ValriTorToRuntimeType(((Model as RingSelectorInfoModel).ValueType));
                        if (Helper.ValueType == type)
                        {
                            Helper.SetValue(value);
                        }
                        else
                        {
                            // The queued lambda calls SetProperty again, so the type check is
                            // repeated at replay time.
                            _queuedPropertyChanges.Enqueue(() => SetProperty(identifier, value));
                        }
                        return;
                    }
                case "DisplayValue":
                    Helper.SetDisplayValue(value);
                    return;
                default:
                    base.SetProperty(identifier, value);
                    return;
            }

            // Reached only from the ValueType case after a new helper was installed.
            while (_queuedPropertyChanges.Count > 0)
            {
                _queuedPropertyChanges.Dequeue().Invoke();
            }
        }

        private SelectorInfo CreateViewForType(Type valueType)
        {
            return new SelectorInfo();
        }

        protected RingSelectorInfoViewHelper Helper { get; set; }

        private readonly Queue<Action> _queuedPropertyChanges = new Queue<Action>();

        protected abstract class RingSelectorInfoViewHelper
        {
            public static RingSelectorInfoViewHelper CreateHelper(Type valueType, RingSelectorInfoViewModel viewModel, SelectorInfo view)
            {
                // Closes the generic helper over the runtime type by reflection; the two arguments
                // match its constructor's parameters.
                return
                    (RingSelectorInfoViewHelper)
                    Activator.CreateInstance(typeof(RingSelectorInfoViewHelper<>).MakeGenericType(valueType), viewModel,
                                             view);
            }

            public abstract void SetValue(object value);

            public abstract void SetDisplayValue(object displayValue);

            public abstract Type ValueType { get; }
        }

        protected class RingSelectorInfoViewHelper<TValue> : RingSelectorInfoViewHelper
        {
            public RingSelectorInfoViewHelper(RingSelectorInfoViewModel viewModel, SelectorInfo view)
            {
                View = view;
            }

            protected SelectorInfo View { get; private set; }

            public override void SetDisplayValue(object displayValue)
            {
                View.DisplayValue = displayValue.ToString();
            }

            public override void SetValue(object value)
            {
                // Converts with the invariant culture, so an int 3 given to a double helper
                // becomes 3.0, and the string "1.5" parses with a dot decimal separator whatever
                // the current culture; values that cannot be converted throw.
                View.Value = (TValue)Convert.ChangeType(value, typeof(TValue), CultureInfo.InvariantCulture);
            }

            public override Type ValueType { get { return typeof (TValue); } }
        }
    }
}
