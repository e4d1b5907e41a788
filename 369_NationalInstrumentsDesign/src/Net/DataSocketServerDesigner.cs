using System.ComponentModel;
using NationalInstruments.Net;

namespace NationalInstruments.Design.Net
{
	/// <summary>
	/// Represents the design-time behavior of the <see cref="NationalInstruments.Net.DataSocketServer"/> class.
    /// </summary>
    internal class DataSocketServerDesigner : DataSocketComponentDesigner
	{
		#region Constants and private fields
	
		/// <summary>
		/// Defaults applied to every newly designed server component.
		/// </summary>
		private const bool DefaultAutoStartValue = true;
		private const bool DefaultAutoShutdownValue = true;

		private const string PropertyAutoStart = "AutoStart";
		private const string PropertyAutoShutdown = "AutoShutdown";

		#endregion

		#region Overrides of Component designer

		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">The <see cref="T:System.ComponentModel.IComponent"/> to associate with the designer.</param>
		public override void Initialize(IComponent component)
		{
			// The base designer is initialized before the defaults are set on the component.
			base.Initialize(component);

			DataSocketServer server = component as DataSocketServer;
			// Other component types pass through without their properties being touched.
			if (server != null)
			{
				server.AutoStart = DefaultAutoStartValue;
				server.AutoShutdown = DefaultAutoShutdownValue;
			}
		}
		#endregion
	}
}
