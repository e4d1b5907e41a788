using System;
using System.ComponentModel;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// Watches one property of a component and reports its changes to an observer as PropertyChanged arguments
	/// (written new: declared nowhere in the tree; the controls bind the properties they inherit through it).
	/// Disposing it stops the watch and lets the observer drop its owner.
	/// </summary>
	internal sealed class PropertyBinding : IDisposable
	{
		private IPropertyChangeObserver observer;
		private readonly object component;
		private readonly PropertyDescriptor descriptor;

		public PropertyBinding(IPropertyChangeObserver observer, object component, PropertyDescriptor descriptor)
		{
			this.observer = observer;
			this.component = component;
			this.descriptor = descriptor;
			if (descriptor != null)
			{
				descriptor.AddValueChanged(component, OnValueChanged);
			}
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (observer != null)
			{
				observer.HandlePropertyChanged(new PropertyChangedEventArgs(descriptor.Name));
			}
		}

		public void Dispose()
		{
			Detach();
		}

		/// <summary>Stops watching the property; the observer drops its owner.</summary>
		public void Detach()
		{
			if (observer != null)
			{
				if (descriptor != null)
				{
					descriptor.RemoveValueChanged(component, OnValueChanged);
				}
				observer.Refresh();
				observer = null;
			}
		}
	}
}
