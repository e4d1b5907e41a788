#pragma warning disable 0105
using System;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Annotations;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Controls.Runtime;
#pragma warning restore 0105

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Runtime proxy that lets a program read and write a URL image control's hyperlink and image
	/// source.
	/// </summary>
	[HasLocalizableResources("UrlImageProxy")]
	public class UrlImageProxy : ControlProxy
	{		
		public String HyperlinkUrl
		{
			get
			{
				// Read through the HTML property path, so the hyperlink is available on the web
				// page as well.
				return GetHtmlProperty<String>("HyperlinkUrl");
			}
			set
			{
				InvokeSetPackedHtmlProperty("HyperlinkUrl", value);
				
			}
		}
	
		/// <summary>
		/// Gets or sets the String value of the proxied control.
		/// </summary>
		public String Value
		{
			get
			{
				// Source is reached only through the desktop control; on a web page both get and
				// set throw.
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter(() => ((global::NationalInstruments.Controls.UrlImageControl)ProxiedObject).Source);
			}
	
			set
			{
				ThrowUnsupportedIfOnHtml();
				ForceInvokeSetter(() =>
				{
					// Value-changed events are held off while Source is set, so a write from the
					// program does not raise a change event back to it; if Owner is null, nothing
					// is suppressed.
					using (Owner?.DisableValueChangedEvents())
					{
						((global::NationalInstruments.Controls.UrlImageControl)ProxiedObject).Source = value;
					}
				}, "Value");
			}
		}
	}
}

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Represents a factory used to create and initialize control proxies at runtime for controls of kind 'NationalInstruments.Controls.UrlImageControl'.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.UrlImageControl")]
	public class UrlImageProxyFactory : ControlReferenceProxyFactory<UrlImageProxy>
	{
	    /// <summary>
	    /// The kind of control this factory is able to initialize: 'NationalInstruments.Controls.UrlImageControl'.
	    /// </summary>
	    public const string ProxyKind = "NationalInstruments.Controls.UrlImageControl";

        /// <summary>
		/// Find or create a proxy of type UrlImageProxy corresponding to the given model ID.
		///</summary>
		///<param name="modelId">The model ID.</param>
		///<param name="executable">The instance of the running application.</param>
		///<returns>The existing or newly created UrlImageProxy proxy.</returns>
		public static UrlImageProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{		
			// The cast throws if the model ID belongs to a control of another kind.
			return (UrlImageProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
		}
		
		/// <summary>
		/// Find or create a proxy of type UrlImageProxy corresponding to the given model ID.
		///</summary>
		///<param name="modelId">The model ID.</param>
		/// <param name="executable">The instance of the running application.</param>
		///<returns>The control reference of the UrlImage control.</returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{		
			// Returns only the numeric reference, which is the same value the event behavior sends
			// as its Control field.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}		
	}	
}
