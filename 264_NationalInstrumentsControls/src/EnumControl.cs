/*
 * Fills a ring selector from an enum type. Setting EnumType calls OnEnumTypeChanged, which reads
 * the type's public static fields by reflection. It pairs each name with its position among them
 * rather than its declared value, then stores the pairs as ring values and popup menu entries.
 */
using System;
using System.Reflection;
using System.Windows;

namespace NationalInstruments.Controls
{
    public class EnumControl : RingControlBase<int>, IEnumType
    {
        public EnumControl()
        {
            this.DefaultStyleKey = typeof(EnumControl);
        }
        #region EnumType

        public static readonly DependencyProperty EnumTypeProperty = DependencyProperty.Register("EnumType",
            typeof(Type),
            typeof(RingControlBase<int>),
            new PropertyMetadata(EnumTypeChangedCallback));

        public Type EnumType
        {
            get { return (Type) GetValue(EnumTypeProperty); }
            set { SetValue(EnumTypeProperty, value); }
        }

        private static void EnumTypeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var enumControl = (EnumControl) d;
            enumControl.OnEnumTypeChanged((Type) e.NewValue);
        }

        public void OnEnumTypeChanged(Type newValue)
        {
            var enumType = newValue;
            var fields = enumType.GetFields(BindingFlags.Public | BindingFlags.Static);
            var dict = new RingDict();
            int i = 0;
            foreach (var info in fields)
            {
                // Positions count up from 0 in the order GetFields returns the fields. An enum
                // with fields X = 10 and Y = 20 gives X→0 and Y→1.
                dict.Add(info.Name,i);
                ++i;
            }

            // Set before UpdateMenu, whose Index assignment reads RingValues through
            // OnIndexChanged.
            RingValues = dict;
            UpdateMenu(dict);
        }
        #endregion
    }
}
