using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.NetworkVariable;
using NationalInstruments.NetworkVariable.WebForms;

namespace NationalInstruments.Design.NetworkVariable.WebForms
{
	/// <summary>
	/// Represents the collection editor for network variable bindings.
	/// </summary>
	class NetworkVariableBindingCollectionEditor : NetworkVariableBindingCollectionEditorBase
	{
		/// <summary>
		/// Initializes a new instance of the NetworkVariableBindingEditor class with the
		/// specified type.
		/// </summary>
		/// <param name="type">The type of the collection.</param>
		public NetworkVariableBindingCollectionEditor(System.Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Creates a new collection item instance based on the instance type.
		/// </summary>
		/// <returns>A new collection item instance.</returns>
		protected override System.Type CreateCollectionItemType()
		{
			return typeof(NetworkVariableBinding);
		}

		/// <summary>
		/// Gets the binding collection currently being edited.
		/// </summary>
		/// <param name="bindingsDescriptor">The descriptor of the binding collection
		/// property.</param>
		/// <returns>A NetworkVariableBinding array containing the current bindings.</returns>
		protected override List<NetworkVariableBindingBase> GetBindings(
			PropertyDescriptor bindingsDescriptor)
		{
			// Returns null when the property does not hold a binding collection; null entries in
			// the collection are skipped so the list holds only actual bindings.
			NetworkVariableBindingCollection bindings =
				bindingsDescriptor.GetValue(Context.Instance) as NetworkVariableBindingCollection;
			if (bindings == null)
			{
				return null;
			}

			List<NetworkVariableBindingBase> bindingList =
				new List<NetworkVariableBindingBase>();
			foreach (NetworkVariableBinding binding in bindings)
			{
				if (binding != null)
				{
					bindingList.Add(binding);
				}
			}

			return bindingList;
		}
	}
}
