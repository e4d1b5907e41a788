/*
 * Design-time collection editor for the network variable bindings of Windows Forms controls. It
 * tells the base editor to create NetworkVariableBinding items, and it builds the list of existing
 * bindings by reading the bindings property from the instance being edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.NetworkVariable;
using NationalInstruments.NetworkVariable.WindowsForms;

namespace NationalInstruments.Design.NetworkVariable.WindowsForms
{
    internal class NetworkVariableBindingCollectionEditor : NetworkVariableBindingCollectionEditorBase
    {
        public NetworkVariableBindingCollectionEditor(Type type) : base(type) {}

        protected override Type CreateCollectionItemType()
        {
            return typeof(NetworkVariableBinding);
        }

        protected override List<NetworkVariableBindingBase> GetBindings(PropertyDescriptor bindingsDescriptor)
        {
            List<NetworkVariableBindingBase> bindings = new List<NetworkVariableBindingBase>();
            // If the property value is not a NetworkVariableBindingCollection, the method returns
            // an empty list rather than null.
            NetworkVariableBindingCollection collection = bindingsDescriptor.GetValue(Context.Instance) as NetworkVariableBindingCollection;
            if (collection != null)
            {
                foreach (NetworkVariableBinding binding in collection)
                {
                    // Null entries in the collection are left out, so the caller gets only actual
                    // bindings.
                    if (binding != null)
                    {
                        bindings.Add(binding);
                    }
                }
            }
            return bindings;
        }
    }
}
