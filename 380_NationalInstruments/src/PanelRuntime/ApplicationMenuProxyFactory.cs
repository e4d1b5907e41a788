using System;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Common; //ExportFactory
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Factory for <see cref="ApplicationMenuProxy"/>.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.WindowRuntimeMenu")] //windowruntimemenu is the control class, even thought MenuManager class represents the proxy object
	public class ApplicationMenuProxyFactory : ControlReferenceProxyFactory<ApplicationMenuProxy> 
	{
		/// <summary>
		/// Finds existing or creates new instance of <see cref="ApplicationMenuProxy"/>.
		/// </summary>
		/// <param name="modelId">ModelId that identifies UI element.</param>
		/// <param name="executable">Front Panel executable that owns UI element with given ModelId.</param>
		/// <returns>Instance of <see cref="ApplicationMenuProxy"/> that proxies app kind of menu</returns>
		public static ApplicationMenuProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// A proxy for the same modelId and executable is reused if it exists, including one
			// created earlier for a non-app menu.
			Object proxy = ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
			//proxy instance is the same, modelid, executable when for non app kind of menus was created.
			return (ApplicationMenuProxy)proxy;
		}


		/// <summary>
		/// Finds existing or creates new instance of <see cref="ApplicationMenuProxy"/> and returns proxy reference to that instance.
		/// </summary>
		/// <param name="modelId">ModelId that identifies UI element.</param>
		/// <param name="executable">Front Panel executable that owns UI element with given ModelId.</param>
		/// <returns>Reference to instance of <see cref="ApplicationMenuProxy"/> that proxies app kind of menu</returns>

		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Only the numeric reference is returned and the proxy object itself is not; the
			// ControlReference value is narrowed to uint.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
