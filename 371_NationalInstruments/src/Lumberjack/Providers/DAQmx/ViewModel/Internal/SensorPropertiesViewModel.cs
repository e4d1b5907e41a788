/*
 * Lays out the sensor properties section of a configuration popup: serial number and note text
 * boxes, plus a read-only TEDS properties box when the sensor model was created from TEDS. The
 * note box height depends on that same flag, so the boxes shrink to share space when the TEDS box
 * appears.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class SensorPropertiesViewModel : ICreateCustomCommandContent
	{
		internal const int FieldHeightWithoutTeds = 200;
		internal const int FieldHeightWithTeds = 100;

		private SensorModel _sensorModel;

		private const int FieldWidth = 400;

		public SensorPropertiesViewModel(SensorModel sensorModel)
		{
			_sensorModel = sensorModel;
		}

		private bool ShouldAddTedsContent => _sensorModel.IsCreatedFromTeds;

		/// <summary>
		/// Example: a TEDS sensor gets 100-unit note and TEDS boxes, 200 in total, matching the 200
		/// the note alone gets otherwise.
		/// </summary>
		internal int FieldHeight => ShouldAddTedsContent ? FieldHeightWithTeds : FieldHeightWithoutTeds;

		public void CreateCustomCommandContent(ICommandPresentationContext context)
		{
			// All commands are added while the builder returned by AddAllTabsMainContentBuilder is
			// alive.
			using (ConfigurationPopupSections.AddAllTabsMainContentBuilder(context))
			{
				context.Add(SetSensorSerialNumberCommand.Instance,
					new ErrorTextBoxFactory(new TextBoxFactory { Width = FieldWidth }) { IsForConfigurationPane = true });
				context.Add(SetSensorNoteCommand.Instance,
					new ErrorTextBoxFactory(new TextBoxFactory { Height = FieldHeight, Width = FieldWidth }) { IsForConfigurationPane = true });
				if (ShouldAddTedsContent)
				{
					context.Add(SetSensorTedsPropertiesCommand.Instance,
						new ErrorTextBoxFactory(new TextBoxFactory { Height = FieldHeight, Width = FieldWidth }) { IsForConfigurationPane = true, IsReadOnly = true });
				}
			}
		}
	}
}
