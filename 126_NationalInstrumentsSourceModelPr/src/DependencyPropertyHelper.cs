using System;
using System.Windows;
using System.Reflection;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Utility methods for DependencyProperties.
    /// </summary>
    public static class DependencyPropertyHelper
    {
        /// <summary>
        /// Memo providing caching for Attached property testing.
        /// </summary>
        public static Memo<FieldInfo, bool> IsAttachedPropertyMemo
        {
            // DependencyPropertyEntry checks this before construction and rejects fields for which
            // it yields false.
            get { return _isAttachedPropertyMemo; }
        }

        #region Private Members

        /// <summary>
        /// Determines if a field defines an attached property.
        /// </summary>
        private static bool IsAttachedProperty(this FieldInfo info)
        {
            if (info.FieldType != typeof(DependencyProperty))
            {
                return false;
            }

            // Pull out the field and cast it to a DependencyProperty instance.
            var result = (DependencyProperty)info.GetValue(null);

            // LastIndexOf takes the last occurrence, so "FooPropertyProperty" yields
            // "FooProperty". A name without "Property" is rejected.
            var typeSeparator = info.Name.LastIndexOf("Property", StringComparison.Ordinal);
            if (typeSeparator == -1)
            {
                return false;
            }

            var bareName = info.Name.Substring(0, typeSeparator);
            var setter = "Set" + bareName;
            var getter = "Get" + bareName;

            // Only public static accessors count.
            var bindingFlags = BindingFlags.Static | BindingFlags.Public;

            var setterInfo = info.DeclaringType.GetMethod(getter, bindingFlags);
            var getterInfo = info.DeclaringType.GetMethod(setter, bindingFlags);

            // True only when both a Get and a Set method were found. Example: "ValueProperty"
            // needs GetValue and SetValue on the declaring type.
            return (getterInfo != null) && (setterInfo != null);
        }
        #endregion

        private static Memo<FieldInfo, bool> _isAttachedPropertyMemo = new FuncMemo<FieldInfo, bool>(fieldInfo => IsAttachedProperty(fieldInfo));
    }
}
