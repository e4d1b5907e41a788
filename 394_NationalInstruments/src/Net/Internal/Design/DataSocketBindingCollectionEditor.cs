/*
 * Collection editor for DataSocketBindingCollection whose items are DataSocketBinding objects. It
 * uses CollectionEditorBase for cancel and rollback handling. When the edited object is a
 * DataSocketSource, each new binding is named with the lowest unused number after the "Binding"
 * prefix, based on the source's current Bindings.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using NationalInstruments;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.Net.Internal.Design
{
    internal class DataSocketBindingCollectionEditor : CollectionEditorBase
    {
        public DataSocketBindingCollectionEditor()
            : base(typeof(DataSocketBindingCollection))
        {
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(DataSocketBinding);
        }

        protected override object CreateInstance(Type itemType)
        {
            object newItem = base.CreateInstance(itemType);
            DataSocketBinding binding = newItem as DataSocketBinding;
            // A name is assigned only when the editor is open on a DataSocketSource. In any other
            // context the item keeps whatever name the base creation gave it.
            if ((binding != null) && (Context != null) && (Context.Instance != null))
            {
                DataSocketSource dataSocketSource = Context.Instance as DataSocketSource;
                if (dataSocketSource != null)
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(binding)["Name"];
                    if (property != null)
                    {
                        property.SetValue(binding, GetDefaultBindingName(dataSocketSource.Bindings));
                    }
                }
            }
            return newItem;
        }

        private const string DefaultBindingNamePrefix = "Binding";
        private const string BindingNumGroup = "BindingNum";
        /// <summary>
        /// Matches only "Binding" followed by one to three digits. Names such as "Binding1234" or
        /// "MyBinding2" are ignored when numbers are collected.
        /// </summary>
        private static readonly Regex DefaultBindingNameMatcher = new Regex("^Binding(?<BindingNum>\\d{1,3})$");
        
        private static string GetDefaultBindingName(DataSocketBindingCollection bindings)
        {
            // Create a sorted list of all the numbers used in the default names for the bindings.
            // We will then find the first unused number and create the new name.
            SortedList numbers = new SortedList();
            foreach (DataSocketBinding binding in bindings)
            {
                Match m = DefaultBindingNameMatcher.Match(binding.Name);
                if (m.Success)
                {
                    // Duplicate numbers such as Binding1 and Binding01 both parse to 1 and share
                    // one entry, set through the indexer.
                    int currentNum = int.Parse(m.Groups[BindingNumGroup].Value, CultureInfo.CurrentCulture);
                    numbers[currentNum] = null;
                }
            }
            // Starts at 1, so a "Binding0" entry never blocks a number. Because matched numbers
            // have at most three digits, the search stops by 1000 at the latest.
            int newNum = 1;
            // With no matching names, the result is "Binding1". For example, with Binding1 and
            // Binding3 present, 1 is taken, 2 is free, and the result is "Binding2".
            if (numbers.Count > 0)
            {
                //# Find the first unused number
                while (newNum < int.MaxValue)
                {
                    if (!numbers.ContainsKey(newNum))
                        break;
                    newNum++;
                }
            }
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", DefaultBindingNamePrefix, newNum); 
        } 
    }
}
