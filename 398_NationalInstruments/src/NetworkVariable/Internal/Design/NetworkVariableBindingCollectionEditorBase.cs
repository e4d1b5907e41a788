/*
 * Gives each binding created in the collection editor a default name: the Binding prefix followed
 * by one more than the highest number already used by a name of exactly that form. CreateInstance
 * asks the subclass for the owner's existing bindings through GetBindings. It then works out the
 * name and sets it through the new binding's Name property descriptor. If any step yields null,
 * the instance is returned with whatever name the base gave it.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace NationalInstruments.NetworkVariable.Internal.Design
{
    internal abstract class NetworkVariableBindingCollectionEditorBase : NationalInstruments.Internal.Design.CollectionEditorBase
    {
        private const string PropertyNameBindings = "Bindings";
        private const string PropertyNameName = "Name";
        private const string DefaultBindingNamePrefix = "Binding";
        /// <summary>
        /// Matches only whole names made of the prefix and digits, capturing the digits; the group
        /// name is a compile-time constant, so declaring it after this field still works.
        /// </summary>
        private static readonly Regex DefaultBindingNameMatcher = new Regex(string.Format(CultureInfo.CurrentCulture, "^{0}(?<{1}>\\d+)$", DefaultBindingNamePrefix, MatchGroupBindingNumber));
        private const string MatchGroupBindingNumber = "BindingNumber";

        public NetworkVariableBindingCollectionEditorBase(System.Type type)
            : base(type)
        {
        }

        protected override object CreateInstance(System.Type itemType)
        {
            var instance = base.CreateInstance(itemType);
            var binding = instance as NetworkVariableBindingBase;

            // Without a design-time context and its edited object there is no owner to read
            // existing bindings from, so naming is skipped.
            if (binding != null && Context != null && Context.Instance != null)
            {
                var properties = TypeDescriptor.GetProperties(Context.Instance);
                var bindingsDescriptor = properties[PropertyNameBindings];
                if (bindingsDescriptor != null)
                {
                    var bindings = GetBindings(bindingsDescriptor);
                    if (bindings != null)
                    {
                        var nameDescriptor = TypeDescriptor.GetProperties(binding)[PropertyNameName];
                        if (nameDescriptor != null)
                        {
                            nameDescriptor.SetValue(binding, GetDefaultBindingName(bindings));
                        }
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Returns the bindings held by the owner's Bindings property, or null to skip naming.
        /// </summary>
        protected abstract List<NetworkVariableBindingBase> GetBindings(PropertyDescriptor bindingsDescriptor);

        /// <summary>
        /// Example: names Binding2, Binding10 and Other give a maximum of 10 and the result
        /// Binding11; an empty list gives Binding1.
        /// </summary>
        private static string GetDefaultBindingName(List<NetworkVariableBindingBase> bindings)
        {
            int currMax = 0;
            foreach (NetworkVariableBindingBase binding in bindings)
            {
                var match = DefaultBindingNameMatcher.Match(binding.Name);
                int bindingNumber;
                // Digit strings too large for int fail TryParse and are ignored rather than
                // counted.
                if (match.Success && int.TryParse(match.Groups[MatchGroupBindingNumber].Value, out bindingNumber) && bindingNumber > currMax)
                {
                    currMax = bindingNumber;
                }
            }
            int maxBindingNumber = currMax + 1;
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", DefaultBindingNamePrefix, maxBindingNumber);
        }
    }
}
