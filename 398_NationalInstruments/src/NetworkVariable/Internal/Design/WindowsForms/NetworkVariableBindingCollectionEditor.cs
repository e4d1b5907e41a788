/*
 * Collection editor for binding collections that fixes the item type to NetworkVariableBinding. It
 * collects the existing bindings by reading the given property descriptor from the instance being
 * edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.NetworkVariable.WindowsForms;

#pragma warning disable 436 /* Type conflicts with imported type */

namespace NationalInstruments.NetworkVariable.Internal.Design.WindowsForms
{
    internal class NetworkVariableBindingCollectionEditor : NetworkVariableBindingCollectionEditorBase
    {
        public NetworkVariableBindingCollectionEditor(Type type)
            : base(type)
        { }

        protected override Type CreateCollectionItemType()
        {
            return typeof(NetworkVariableBinding);
        }

        protected override List<NetworkVariableBindingBase> GetBindings(PropertyDescriptor bindingsDescriptor)
        {
            List<NetworkVariableBindingBase> bindings = new List<NetworkVariableBindingBase>();

            // Context.Instance is the object whose property is being edited. A null value or a
            // value of another type leaves the result list empty.
            NetworkVariableBindingCollection bindingCollection = bindingsDescriptor.GetValue(Context.Instance) as NetworkVariableBindingCollection;
            if (bindingCollection != null)
            {
                foreach (NetworkVariableBindingBase binding in bindingCollection)
                {
                    // Null entries in the collection are skipped, so the returned list holds only
                    // real bindings.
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
