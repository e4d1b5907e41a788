using System;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Stands for the plot or cursor that a legend item shows while that source can't be reached yet (the designer
	/// code of a form names it by owner, collection and index, and the form builds the owner later): it draws
	/// nothing and answers only its virtual proxy descriptor (written new: declared nowhere in the tree; the
	/// factory is what the legend item source converter writes into designer code).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class LegendItemSource : ILegendItemSource, IServiceProvider
	{
		private readonly VirtualProxyDescriptor descriptor;

		private LegendItemSource(VirtualProxyDescriptor descriptor)
		{
			this.descriptor = descriptor;
		}

		/// <summary>The stand-in for the item at the index of the named collection of the owner.</summary>
		public static ILegendItemSource CreateVirtualProxy(string ownerId, string collectionName, int index)
		{
			return new LegendItemSource(new VirtualProxyDescriptor(ownerId, collectionName, index));
		}

		event EventHandler ILegendItemSource.LegendItemChanged
		{
			add { }
			remove { }
		}

		event EventHandler ILegendItemSource.Disposed
		{
			add { }
			remove { }
		}

		void ILegendItemSource.DrawLegendItem(ComponentDrawArgs args)
		{
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return serviceType == typeof(VirtualProxyDescriptor) ? descriptor : null;
		}
	}
}
