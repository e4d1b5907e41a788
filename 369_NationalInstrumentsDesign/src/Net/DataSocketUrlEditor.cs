/*
 * Lets a property grid edit a URL string through a modal dialog. EditValue opens the DataSocket
 * URL picker and returns the URL chosen there, or the incoming value when the picker leaves the
 * URL null or empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using NationalInstruments.Net;

namespace NationalInstruments.Design.Net
{
	class DataSocketUrlEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null)
				return base.GetEditStyle(context);
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object val = value;
			using (DataSocket ds = new DataSocket())
			{
				ds.SelectUrl();
				string url = ds.Url;
				if (url != null && url.Length > 0)
				{
					val = url;
				}
			}
			return val;
		}
	}
}
