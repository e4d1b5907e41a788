/*
 * Adapts the shared binding collection editor to Web Forms bindings. New items are
 * NetworkVariableBinding instances. The existing bindings are read from the edited object's
 * NetworkVariableBindingCollection and copied into a list, which the base scans to choose a
 * default name.
 */
using System.ComponentModel;
using System.Collections.Generic;
using NationalInstruments.NetworkVariable.Internal.Design;
using NationalInstruments.NetworkVariable.WebForms;

namespace NationalInstruments.NetworkVariable.Internal.Design.WebForms
{
    internal class NetworkVariableBindingCollectionEditor : NetworkVariableBindingCollectionEditorBase
    {
        public NetworkVariableBindingCollectionEditor(System.Type type)
            : base(type)
        {
        }

        protected override System.Type CreateCollectionItemType()
        {
            return typeof(NetworkVariableBinding);
        }

        protected override List<NetworkVariableBindingBase> GetBindings(PropertyDescriptor bindingsDescriptor)
        {
            // Context.Instance was already checked by the base caller; a value of any other type
            // yields null, so no name is assigned.
            var bindings = bindingsDescriptor.GetValue(Context.Instance) as NetworkVariableBindingCollection;
            if (bindings == null)
            {
                return null;
            }
            var retVal = new List<NetworkVariableBindingBase>(); 
            foreach (NetworkVariableBinding binding in bindings)
            {
                // Null entries are dropped so the base never reads the name of a missing binding.
                if (binding != null)
                {
                    retVal.Add(binding);
                }
            }
            return retVal;
        }
    }
}
