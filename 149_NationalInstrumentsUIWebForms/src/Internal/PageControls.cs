using System;
using System.Collections.Generic;
using System.Web.UI;

// Finds controls and their services on a page (written new: declared nowhere in the tree; the members are those
// the refresh managers, the legend and the client scripts call).
namespace NationalInstruments.UI.WebForms.Internal
{
	internal static class PageControls
	{
		/// <summary>The control with the ID anywhere in the page's control tree, not only in one naming container; null if none.</summary>
		public static Control FindControl(Control parent, string id)
		{
			if (parent == null || string.IsNullOrEmpty(id))
			{
				return null;
			}
			foreach (Control child in parent.Controls)
			{
				if (child.ID == id)
				{
					return child;
				}
				Control found = FindControl(child, id);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>The unique ID of the page's server form (that of the master page's form in a content page); empty without one.</summary>
		public static string GetFormUniqueId(Page page)
		{
			return page != null && page.Form != null ? page.Form.UniqueID : string.Empty;
		}

		/// <summary>The services of type T that the page's controls give.</summary>
		public static ICollection<T> GetServices<T>(Control parent) where T : class
		{
			List<T> services = new List<T>();
			AddServices(parent, services);
			return services;
		}

		private static void AddServices<T>(Control parent, List<T> services) where T : class
		{
			if (parent == null)
			{
				return;
			}
			foreach (Control child in parent.Controls)
			{
				IServiceProvider provider = child as IServiceProvider;
				T service = provider == null ? null : provider.GetService(typeof(T)) as T;
				if (service != null)
				{
					services.Add(service);
				}
				AddServices(child, services);
			}
		}
	}
}
