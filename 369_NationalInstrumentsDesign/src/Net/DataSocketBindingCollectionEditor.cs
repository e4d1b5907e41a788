using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.ComponentModel;
using NationalInstruments.Net;

namespace NationalInstruments.Design.Net
{
	/// <summary>
	/// Summary description for DataSocketBindingCollectionEditor.
	/// </summary>
    internal class DataSocketBindingCollectionEditor : CollectionEditorBase
	{
        private const string DefaultBindingNamePrefix = "Binding";
        private const string BindingNumGroup = "BindingNum";

        /// <summary>
        /// Matches only exact names like "Binding7"; one to three digits, so "Binding1000" or
        /// "MyBinding2" are ignored and never block a number.
        /// </summary>
        private static readonly Regex DefaultBindingNameMatcher = new Regex(@"^" + DefaultBindingNamePrefix + @"(?<" + BindingNumGroup + @">\d{1,3})$");

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataSocketBindingCollectionEditor() : base(typeof(DataSocketBindingCollection))
		{
		}

		/// <summary>
		/// Returns the type to be used when creating instances of the collection item type.
		/// </summary>
		/// <returns>Instance of the type to be used when creating new items.</returns>
		protected override Type CreateCollectionItemType()
		{
			return typeof(DataSocketBinding);
		}

		/// <summary>
		/// Creates an instance of the collection items type.
		/// </summary>
		/// <param name="itemType">Type of the item to create.</param>
		/// <returns>Instance of the item created.</returns>
		protected override object CreateInstance(Type itemType)
		{
			object result = base.CreateInstance(itemType);

            // Only a new DataSocketBinding edited inside a DataSocketSource gets a default name;
            // otherwise the item is returned as created.
            if (result is DataSocketBinding && Context != null && Context.Instance != null)
			{
                DataSocketBinding newBinding = (DataSocketBinding)result;
                DataSocketSource bindings = Context.Instance as DataSocketSource;
                if (bindings != null)
                {
                    // The name is set through its PropertyDescriptor so the designer sees the
                    // change like a user edit.
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(newBinding)[@"Name"];
                    if (pd != null)
                    {
                        pd.SetValue(newBinding, GetDefaultBindingName(bindings.Bindings));
                    }
                }
			}

            return result;
		}

		/// <summary>
		/// Gets the next available default binding name.
		/// </summary>
		/// <param name="bindings">The binding collection to get a default binding name for.</param>
		/// <returns>The next available default binding name.</returns>
		private string GetDefaultBindingName(DataSocketBindingCollection bindings)
		{
			// Keys in a SortedList must be unique, so two bindings whose names parse to the same
			// number, such as "Binding1" and "Binding01", share one entry set through the indexer.
			SortedList orderedList = new SortedList();
			foreach (DataSocketBinding existingBinding in bindings)
			{
			    Match match = DefaultBindingNameMatcher.Match(existingBinding.Name);
				if (match.Success)
				{
					orderedList[int.Parse(match.Groups[BindingNumGroup].Value)] = null;
				}
			}
			
			// Picks the lowest unused positive number: with Binding1, Binding2 and Binding4
			// present the result is "Binding3"; with none present it is "Binding1".
			int nextNameIndex = 1;
			if (orderedList.Count > 0)
			{
				for (; nextNameIndex < Int32.MaxValue; nextNameIndex++)
				{
					if (!orderedList.ContainsKey(nextNameIndex))
					{
						break;
					}
				}
			}

			return String.Format("{0}{1}", DefaultBindingNamePrefix, nextNameIndex);
		}
	}
}
