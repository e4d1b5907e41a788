namespace NationalInstruments.Internal.Design
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// This is the default implementation of UnsitedObjectProvider.
	/// </summary>
	internal abstract class UnsitedObjectProvider
	{
		/// <summary>
		/// Indicates whether or not the underlying object is unsited.  This property can safely
		/// be called on all objects, regardless of whether or not they implement the UnsitedObjectProvider
		/// interface.
		/// </summary>
		public static bool IsUnsitedObjectProvider(object obj)
		{
			// False for null, for objects that are not service providers, and for providers
			// without the service.
			bool unsited = false;
			IServiceProvider sp = obj as IServiceProvider;
			if (sp != null)
			{
				// The abstract type itself is the service key.
				UnsitedObjectProvider uop = sp.GetService(typeof(UnsitedObjectProvider)) as UnsitedObjectProvider;
				if (uop != null)
				{
					unsited = uop.IsUnsitedObject;
				}
			}
			return unsited;
		}

		/// <summary>
		///  Returns the site for the underlying object.  This method safely handles cases where the specified object
		///  is unsited.
		/// </summary>
		public static ISite GetSite(object obj)
		{
			ISite site = null;
			IComponent component = obj as IComponent;
			if (component != null)
			{
				site = component.Site;
			}
			// The component's own site wins. The provider is only asked when there is none.
			if (site == null)
			{
				IServiceProvider sp = obj as IServiceProvider;
				if (sp != null)
				{
					UnsitedObjectProvider uop = sp.GetService(typeof(UnsitedObjectProvider)) as UnsitedObjectProvider;
					if (uop != null)
					{
						site = uop.Site;
					}
				}
			}

			// May be null when neither path yields a site.
			return site;
		}

		/// <summary>
		/// Returns the ISite for this item.
		/// </summary>
		public abstract ISite Site
		{
			get;
		}

		/// <summary>
		/// Indicates whether or not this is an unsited object.  The default implementation
		/// of this property always returns true.
		/// </summary>
		public virtual bool IsUnsitedObject
		{
			get { return true; }
		}
	}
}
