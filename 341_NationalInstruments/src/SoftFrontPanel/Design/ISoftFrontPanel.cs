using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SoftFrontPanel.Design
{
	/// <summary>
	/// Generates a SFP Control associated with a set of system model contents.
	/// </summary>
	public interface ISoftFrontPanel
	{
		/// <summary>
        /// Gets the human readable name of this plugin.
        /// </summary>
        string Name { get; }

		/// <summary>
		/// Gets a description of what this SFP does.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets a string describing the kind of signal that this SFP supports.
		/// This must be one of System.Double | System.Boolean | System.Int32
		/// </summary>
		string SignalType { get; }

		/// <summary>
		/// An smaller sized icon, 16x16, to display in occurrences such as a list.
		/// </summary>
		ImageSource IconSmall { get; }

		/// <summary>
		/// An larger sized icon, 32x32, to display in occurrences such as a context menu item.
		/// </summary>
		ImageSource IconLarge { get; }

		/// <summary>
		/// Gets a value indicating whether this SFP can be used to visualize input channels
		/// or write values to a device.
		/// </summary>
		bool HasInputChannels { get; }

		/// <summary>
		/// Gets a value indicating whether this SFP can be used to visualize output channels
		/// or acquire values from a device.
		/// </summary>
		bool HasOutputChannels { get; }
	
		/// <summary>
		/// Gets the weight that influences the display order of the soft front panels. See remarks for more information.
		/// </summary>
		/// <remarks>
		/// The value of this weight can range between 0 and 1, inclusive.
		/// 
		/// Lower values are sorted higher, values are arranged between total weights of 0 and 1.
		///
		/// 0 and 1 are reserved for built-in plugins, they should sort alphabetically at that point.	
		/// </remarks>
		double Weight { get; }

		/// <summary>
		/// Gets the <see cref="BindingKeyword"/> corresponding to the <see cref="ISoftFrontPanel"/>'s
		/// soft front panel model resource.
		/// </summary>
		BindingKeyword ModelDefinitionType { get; }

		/// <summary>
		/// Gets a string representing how the file model extension for new instances of this soft front panel
		/// is represented (in the context of <see cref="BindingKeyword"/>). Must be non null or empty.
		/// </summary>
		string FileExtension { get; }

		/// <summary>
		/// Gets a string representing a default file name that is used when creating new instances of the soft front panel model.
		/// Must be non null or empty and free of invalid path characters.
		/// </summary>
		string DefaultFileName { get; }

		/// <summary>
		/// Indicates that this soft front panel can be associated with the passed in device.
		/// </summary>
		bool IsSupportedByDevice(ISystemModelContent device);

		/// <summary>
		/// Opens the soft front panel asynchronously.
		/// </summary>
		/// <param name="discoveredDevices">All available devices.</param>
		/// <param name="selectedDevices">Selected devices to associate with the soft front panel.</param>
		/// <param name="parent">
		/// Parent process of the envoy that is opening the SFP. This is where the envoy
		/// for the SFP is created.
		/// </param>
		Task OpenAsync(IEnumerable<ISystemModelContent> discoveredDevices, IEnumerable<ISystemModelContent> selectedDevices, Envoy parent);
	}
}
