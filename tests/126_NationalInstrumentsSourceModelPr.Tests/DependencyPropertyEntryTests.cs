/*
 * Checks how DependencyPropertyEntry describes an attached dependency property from the static
 * field that holds it: its names, its bool type and its owner class. The nested Owner class
 * declares one valid attached property and three fields that each miss one requirement. The
 * memoized IsAttachedPropertyMemo lookup must report false for each of those three, and the entry
 * constructor must throw for each.
 */
using System;
using System.Windows;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.SourceModel.PropertyEditing.Tests
{
    public class DependencyPropertyEntryTests
    {
        /// <summary>
        /// Only IsPinnedProperty has all three of these: the Property suffix, a DependencyProperty
        /// value, and both Get and Set accessors. LabelProperty has no setter, Width has no suffix,
        /// and NameProperty holds a string.
        /// </summary>
        public static class Owner
        {
            public static readonly DependencyProperty IsPinnedProperty =
                DependencyProperty.RegisterAttached("IsPinned", typeof(bool), typeof(Owner));

            public static readonly DependencyProperty LabelProperty =
                DependencyProperty.RegisterAttached("Label", typeof(string), typeof(Owner));

            public static readonly DependencyProperty Width =
                DependencyProperty.RegisterAttached("Width", typeof(double), typeof(Owner));

            public static readonly string NameProperty = "Name";

            public static bool GetIsPinned(DependencyObject target)
            {
                return (bool)target.GetValue(IsPinnedProperty);
            }

            public static void SetIsPinned(DependencyObject target, bool value)
            {
                target.SetValue(IsPinnedProperty, value);
            }

            public static string GetLabel(DependencyObject target)
            {
                return (string)target.GetValue(LabelProperty);
            }

            public static double GetWidth(DependencyObject target)
            {
                return (double)target.GetValue(Width);
            }

            public static void SetWidth(DependencyObject target, double value)
            {
                target.SetValue(Width, value);
            }
        }

        [Fact]
        public void AttachedProperty_NamesComeFromTheField_TypeFromTheGetter()
        {
            var entry = new DependencyPropertyEntry(typeof(Owner).GetField("IsPinnedProperty"), null);

            Assert.Equal("IsPinned", entry.DisplayName);
            Assert.Equal("IsPinned", entry.BasicPropertyName);
            // PropertyName puts the owner type's name before the bare name. DisplayName and
            // BasicPropertyName both drop the field's Property suffix.
            Assert.Equal("Owner.IsPinned", entry.PropertyName);
            Assert.Equal(typeof(bool), entry.PropertyType);
            Assert.Equal(typeof(Owner), entry.AttachedType);
            // The attached property counts as writable here; its SetIsPinned accessor exists.
            Assert.False(entry.IsReadOnly);
        }

        [Theory]
        [InlineData("LabelProperty")]
        [InlineData("Width")]
        [InlineData("NameProperty")]
        public void Field_WithoutBothAccessors_OrPropertySuffix_OrDependencyPropertyType_IsRejected(string field)
        {
            var info = typeof(Owner).GetField(field);

            // The memo is indexed by the FieldInfo itself, so each rejected field is looked up as
            // an object, not by its name.
            Assert.False(DependencyPropertyHelper.IsAttachedPropertyMemo[info]);
            Assert.Throws<ArgumentException>(() => new DependencyPropertyEntry(info, null));
        }
    }
}
