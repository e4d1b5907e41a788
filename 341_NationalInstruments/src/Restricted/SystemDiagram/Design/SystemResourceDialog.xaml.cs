/*
 * Shows a modeless window that polls a system's monitoring data every five seconds and fills
 * tables for voltage, temperature, fans, memory, disk, CPU load and the PXI 10 MHz clock source.
 * ShowUpdatingDialog reads the discovery content, sets the titles, starts UpdateValuesAsync
 * without awaiting it, then shows the window. The loop fetches data, hands it to
 * ProcessMonitorData, waits, and stops once OnClosing clears _windowOpen. ProcessMonitorData
 * updates only the sections flagged in SectionsToDisplay, and only when every flagged section has
 * data. The sensor tables are rebuilt on each refresh, while the CPU load TextBlocks are reused
 * from one refresh to the next.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Interaction logic for SystemResourceDialog.xaml
	/// </summary>
	internal partial class SystemResourceDialog : BaseWindow
	{
		/// <summary>
		/// Unit suffixes for FormatByteValue. Index 0 is used with no division, so byte inputs are
		/// taken to be in kB already, and each later index is 1024 times larger.
		/// </summary>
		private static readonly string[] _byteUnitScale = new[] { LocalizationHelpers.NotLocalized("kB"), LocalizationHelpers.NotLocalized("MB"), LocalizationHelpers.NotLocalized("GB"), LocalizationHelpers.NotLocalized("TB") };
		/// <summary>
		/// Background of the shaded even-numbered data rows in the sensor tables.
		/// </summary>
		private readonly Brush _alternateRowShadeBrush = Brushes.LightGray;
		/// <summary>
		/// Width in pixels of the divider column placed between two processors in the CPU grid.
		/// </summary>
		private readonly double _cpuLoadSpacerWidth = 1.0;
		/// <summary>
		/// Read from the window resources in ShowUpdatingDialog, so it is unset until the dialog
		/// has been shown.
		/// </summary>
		private Brush _columnDividerBrush;
		/// <summary>
		/// One TextBlock per processor for the total load, in grid row 0, and one for the interrupt
		/// load in the next list, in row 1. They are created on first need and reused on later
		/// refreshes.
		/// </summary>
		private readonly List<TextBlock> _cpuTotalLoadBlocks;
		private readonly List<TextBlock> _cpuInterruptLoadBlocks;
		/// <summary>
		/// Divider Borders added by the last CPU refresh, kept so the next refresh can remove them
		/// from the grid.
		/// </summary>
		private readonly List<Border> _cpuDividerBorders = new List<Border>();
		/// <summary>
		/// True from ShowUpdatingDialog until OnClosing; the polling loop checks it after each
		/// delay.
		/// </summary>
		private bool _windowOpen;

		/// <summary>
		/// Constructor for SystemResourceDialog.
		/// </summary>
		/// <param name="sectionsToDisplay">The sections to be displaed</param>
		public SystemResourceDialog(MonitorDataTypes sectionsToDisplay)
		{
			_cpuTotalLoadBlocks = new List<TextBlock>();
			_cpuInterruptLoadBlocks = new List<TextBlock>();
			SectionsToDisplay = sectionsToDisplay;
			InitializeComponent();
			// Text shown in place of the data grid whenever loading fails: the load-failed
			// message, then the not-connected message on a new line.
			ErrorMessage.Text = string.Format(
				CultureInfo.CurrentCulture,
				"{0}\n{1}",
				SystemDesigner.Resources.LocalizedStrings.SystemStatusDialog_LoadFailed,
				SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_SystemNotConnected);
		}

		/// <summary>
		/// What sections to display
		/// </summary>
		public MonitorDataTypes SectionsToDisplay { get; private set; }

		/// <summary>
		/// Gets the title of the status dialog of a discovered resource (its hardware alias in the status title), by which
		/// an open dialog of the same resource is found again.
		/// </summary>
		/// <param name="discoveryContent">The discovered content.</param>
		public static string FormatTitle(ISystemModelContent discoveryContent)
		{
			// Falls back to the symbol's provided default when the content has no alias value.
			var hardwareAlias = discoveryContent.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias);
			return string.Format(
				CultureInfo.CurrentCulture,
				SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_StatusDialogTitle,
				hardwareAlias);
		}

		/// <summary>
		/// Shows the dialog
		/// </summary>
		/// <param name="modelName"> The name of the system</param>
		/// <param name="owner">The window that owns this one</param>
		/// <param name="getLatestDiscoveryContentFunc">System.Func for getting the latest discovery content for the system.</param>
		/// <param name="refreshFunc">System.Func for updating the monitor data.</param>
		public void ShowUpdatingDialog(string modelName, Window owner, Func<ISystemModelContent> getLatestDiscoveryContentFunc, Func<ISystemModelContent, Task<MonitorData>> refreshFunc)
		{
			// Set before the polling loop starts, so the loop's first check after its delay finds
			// the window open.
			_windowOpen = true;
			// Fetched before any table is built, because the divider Borders in every table use
			// this brush.
			_columnDividerBrush = Resources["DividingLinesBrush"] as Brush;
			var latestDiscoveryContent = getLatestDiscoveryContentFunc();
			
			// Without discovery content, the window is neither shown nor polled.
			if (latestDiscoveryContent == null)
			{
				return;
			}
			Title = FormatTitle(latestDiscoveryContent);
			TitleTextBlock.Text = string.Format(
				CultureInfo.CurrentCulture,
				SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_SystemResourcesTitleText,
				modelName);
			Owner = owner;

			// Not awaited: the loop runs alongside the open window and ends itself once
			// _windowOpen is false.
			AsyncHelpers.IgnoreAwait(UpdateValuesAsync(getLatestDiscoveryContentFunc, refreshFunc));

			ShowMinimizeButton = true;
			ShowMaximizeButton = true;
			// Modeless, so the owner window stays usable while data keeps refreshing.
			ShowModeless(owner, null);
		}

		/// <summary>
		/// OnClosing
		/// </summary>
		/// <param name="e">The event</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// The polling loop sees this only when its current five-second delay ends, and then
			// returns.
			_windowOpen = false;
		}

		private async Task UpdateValuesAsync(Func<ISystemModelContent> getLatestDiscoveryContentFunc, Func<ISystemModelContent, Task<MonitorData>> refreshFunc)
		{
			// Without both delegates there is nothing to poll, so no data is ever shown.
			if (refreshFunc == null || getLatestDiscoveryContentFunc == null)
			{
				return;
			}

			// Each pass fetches fresh discovery content, refreshes, updates the window, then waits
			// five seconds.
			while (true)
			{
				MonitorData monitorData = null;
				try
				{
					var latestDiscoveryContent = getLatestDiscoveryContentFunc();
					if (latestDiscoveryContent != null)
					{
						monitorData = await refreshFunc(latestDiscoveryContent);
					}
					else
					{
						// monitorData stays null here, so ProcessMonitorData changes nothing and
						// the error stays visible until a later complete result hides it.
						ShowLoadDataError();
					}
				}
				catch (TaskCanceledException)
				{
					ShowLoadDataError();
				}
				catch (InvalidStateException)
				{
					ShowLoadDataError();
				}

				// Also called with null data, where ProcessMonitorData does nothing. The time
				// stamp records when this pass finished.
				ProcessMonitorData(monitorData, DateTime.Now);
				await Task.Delay(TimeSpan.FromSeconds(5));
				if (!_windowOpen)
				{
					return;
				}
				monitorData = null;
			}
		}

		private void ProcessMonitorData(MonitorData monitorData, DateTime lastMonitorCallDateTime)
		{
			// All or nothing: if the flags are Voltage and Fan and FanData is null, nothing is
			// updated, not even the last-updated time. A section that is not flagged may be null.
			if (monitorData != null
				&& (!SectionsToDisplay.HasFlag(MonitorDataTypes.Voltage) || monitorData.VoltageSensorData != null)
				&& (!SectionsToDisplay.HasFlag(MonitorDataTypes.Temperature) || monitorData.TemperatureSensorData != null)
				&& (!SectionsToDisplay.HasFlag(MonitorDataTypes.Fan) || monitorData.FanData != null)
				&& (!SectionsToDisplay.HasFlag(MonitorDataTypes.Memory) || monitorData.MemoryMonitorData != null)
				&& (!SectionsToDisplay.HasFlag(MonitorDataTypes.HardDrive) || monitorData.HardDriveMonitorData != null)
				&& (!SectionsToDisplay.HasFlag(MonitorDataTypes.Cpu) || monitorData.CpuData != null))
			{
				// Complete data brings the grid back, even after an earlier pass showed the error.
				HideLoadDataError();

				UpdateLastUpdatedTimeTextBlock(lastMonitorCallDateTime);

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.Voltage))
				{
					UpdateVoltageDataTable(monitorData);
				}

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.Temperature))
				{
					UpdateTemperatureDataTable(monitorData);
				}

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.Fan))
				{
					UpdateFanDataTable(monitorData);
				}

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.Memory))
				{
					UpdateMemoryDataTable(monitorData);
				}

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.HardDrive))
				{
					UpdateHardDriveMonitorDataTable(monitorData);
				}

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.Cpu))
				{
					UpdateCpuDataTable(monitorData);
				}

				if (SectionsToDisplay.HasFlag(MonitorDataTypes.Clock10Source))
				{
					UpdatePxiClock10SourceData(monitorData);
				}
			}
		}

		private void ShowLoadDataError()
		{
			ErrorMessage.Visibility = Visibility.Visible;
			DataGrid.Visibility = Visibility.Collapsed;
		}

		private void HideLoadDataError()
		{
			ErrorMessage.Visibility = Visibility.Collapsed;
			DataGrid.Visibility = Visibility.Visible;
		}

		private void UpdateLastUpdatedTimeTextBlock(DateTime time)
		{
			// Uses a 24-hour clock with seconds, e.g. 14:05:09.
			LastUpdatedTimeTextBlock.Text = SystemDesigner.Resources.LocalizedStrings.SystemStatusDialog_LastUpdatedTimeLabel + time.ToString(LocalizationHelpers.NotLocalized("HH:mm:ss"), CultureInfo.CurrentCulture);
		}

		private void UpdateCpuDataTable(MonitorData monitorData)
		{
			IEnumerable<CpuMonitorData> cpuMonitorData = monitorData.CpuData;

			// The columns are rebuilt each time. Column 0 is an auto-width label column, and the
			// last refresh's dividers are removed before new ones are added.
			PcLoads.ColumnDefinitions.Clear();
			foreach (var oldDivider in _cpuDividerBorders)
			{
				PcLoads.Children.Remove(oldDivider);
			}

			_cpuDividerBorders.Clear();
			int column = 0;
			int count = 0;
			PcLoads.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
			column++;
			// Every load block is left-aligned.
			var labelTextAlignment = TextAlignment.Left;
			foreach (var cpuMonitor in cpuMonitorData)
			{
				// Every processor after the first is preceded by a 1-pixel divider column. Each
				// refresh replaces the divider Borders added by the previous one.
				if (count != 0)
				{
					// Columns for three processors: 0 label, 1 CPU0, 2 divider, 3 CPU1, 4 divider,
					// 5 CPU2. Processor k always lands in column 2k+1, so reused blocks stay in
					// place.
					PcLoads.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(_cpuLoadSpacerWidth) });
					var border = new Border { Background = _columnDividerBrush };
					PcLoads.Children.Add(border);
					_cpuDividerBorders.Add(border);
					// The divider covers every row of the loads grid.
					Grid.SetRowSpan(border, PcLoads.RowDefinitions.Count);
					Grid.SetColumn(border, column);
					column++;
				}

				PcLoads.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				// A block is created only when none exists yet for this processor index. An
				// existing block keeps the column it got when it was created, which matches the
				// 2k+1 layout.
				if (_cpuTotalLoadBlocks.Count <= count)
				{
					CreateCpuLoadBlock(_cpuTotalLoadBlocks, 0, column, labelTextAlignment);
				}

				_cpuTotalLoadBlocks[count].Text = ToPercentageFormat(cpuMonitor.TotalCpuLoad);
				if (_cpuInterruptLoadBlocks.Count <= count)
				{
					CreateCpuLoadBlock(_cpuInterruptLoadBlocks, 1, column, labelTextAlignment);
				}

				_cpuInterruptLoadBlocks[count].Text = ToPercentageFormat(cpuMonitor.CpuInterruptLoad);

				column++;
				count++;
			}

			// The loads border needs to span the entire table.
			Grid.SetColumnSpan(LoadsBorder, column);
		}

		/// <summary>
		/// Appends to the list, so a new block's index equals the processor count at the moment it
		/// is created.
		/// </summary>
		private void CreateCpuLoadBlock(List<TextBlock> list, int row, int column, TextAlignment textAlignment)
		{
			var block = new TextBlock { Margin = new Thickness(5, 2, 5, 2), TextAlignment = textAlignment };
			Grid.SetRow(block, row);
			Grid.SetColumn(block, column);
			list.Add(block);
			PcLoads.Children.Add(block);
		}

		private void UpdateHardDriveMonitorDataTable(MonitorData monitorData)
		{
			// Only the first drive is shown. With no drives, the fields keep their previous text.
			var hardDrive = monitorData.HardDriveMonitorData.FirstOrDefault();
			if (hardDrive != null)
			{
				PrimaryDiskCapacityValue.Text = FormatByteValue(hardDrive.DiskCapacity);
				PrimaryDiskFreeSpaceValue.Text = FormatByteValue(hardDrive.DiskFreeSpace);
			}
		}

		private void UpdateMemoryDataTable(MonitorData monitorData)
		{
			var memoryMonitorData = monitorData.MemoryMonitorData;
			// Each value goes through FormatByteValue, which treats it as kilobytes.
			TotalPhysicalMemoryValue.Text = FormatByteValue(memoryMonitorData.TotalPhysicalMemory);
			FreePhysicalMemoryValue.Text = FormatByteValue(memoryMonitorData.FreePhysicalMemory);
			TotalVirtualMemoryValue.Text = FormatByteValue(memoryMonitorData.TotalVirtualMemory);
			FreeVirtualMemoryValue.Text = FormatByteValue(memoryMonitorData.FreeVirtualMemory);
		}

		private void UpdateFanDataTable(MonitorData monitorData)
		{
			var fans = monitorData.FanData;
			// Materialized so the emptiness check and the loop below enumerate the data only once.
			fans = fans.ToList();
			if (fans.IsEmpty())
			{
				// Returns before ClearGridValues, so rows from an earlier refresh remain, hidden
				// with the collapsed panel.
				GridContainingFansPanel.Visibility = Visibility.Collapsed;
				return;
			}

			GridContainingFansPanel.Visibility = Visibility.Visible;
			// Rows 0 to 2 are the fixed rows recreated by ClearGridValues. Data starts at row 3,
			// so rows 4, 6 and so on are shaded.
			int row = 3;
			ClearGridValues(Fans);
			foreach (var fan in fans)
			{
				// One new row per fan, so the row count always matches the index in row.
				Fans.RowDefinitions.Add(new RowDefinition());
				if (row % 2 == 0)
				{
					var rectangle = new Border
					{
						Background = _alternateRowShadeBrush,
						HorizontalAlignment = HorizontalAlignment.Stretch,
						VerticalAlignment = VerticalAlignment.Stretch
					};
					Fans.Children.Add(rectangle);
					// Spans all three columns: name, divider and reading.
					Grid.SetColumnSpan(rectangle, 3);
					Grid.SetRow(rectangle, row);
				}

				var fanName = new TextBlock
				{
					Margin = new Thickness(0, 2, 0, 2),
					Text = fan.Name,
					HorizontalAlignment = HorizontalAlignment.Center
				};
				Fans.Children.Add(fanName);
				Grid.SetColumn(fanName, 0);
				Grid.SetRow(fanName, row);

				var valueText = new TextBlock
				{
					Margin = new Thickness(0, 2, 0, 2),
					Text = FormatRpmValue(fan.Reading),
					HorizontalAlignment = HorizontalAlignment.Center
				};
				Fans.Children.Add(valueText);
				Grid.SetColumn(valueText, 2);
				Grid.SetRow(valueText, row);

				row++;
			}

			// Vertical divider in column 1, from the 1-pixel row 2 down to the last data row. With
			// 2 fans, row ends at 5 and a span of 4 covers rows 2 to 5.
			var bottomDivider = new Border
								{
									Background = _columnDividerBrush,
									HorizontalAlignment = HorizontalAlignment.Stretch,
									VerticalAlignment = VerticalAlignment.Stretch
								};
			Fans.Children.Add(bottomDivider);
			Grid.SetColumn(bottomDivider, 1);
			Grid.SetRow(bottomDivider, 2);
			Grid.SetRowSpan(bottomDivider, row - 1);
		}

		private void UpdateTemperatureDataTable(MonitorData monitorData)
		{
			var temperatureSensors = monitorData.TemperatureSensorData;
			// Same layout as the fan table, but with five columns for shading; the reading goes in
			// column 2.
			temperatureSensors = temperatureSensors.ToList();
			if (temperatureSensors.IsEmpty())
			{
				GridContainingTemperaturePanel.Visibility = Visibility.Collapsed;
				return;
			}

			GridContainingTemperaturePanel.Visibility = Visibility.Visible;
			int row = 3;
			ClearGridValues(TemperatureSensors);
			foreach (var temperatureSensor in temperatureSensors)
			{
				TemperatureSensors.RowDefinitions.Add(new RowDefinition());
				if (row % 2 == 0)
				{
					var rectangle = new Border
					{
						Background = _alternateRowShadeBrush,
						HorizontalAlignment = HorizontalAlignment.Stretch,
						VerticalAlignment = VerticalAlignment.Stretch
					};
					TemperatureSensors.Children.Add(rectangle);
					Grid.SetColumnSpan(rectangle, 5);
					Grid.SetRow(rectangle, row);
				}

				var temperatureName = new TextBlock
				{
					Margin = new Thickness(0, 2, 0, 2),
					Text = temperatureSensor.Name,
					HorizontalAlignment = HorizontalAlignment.Center
				};
				TemperatureSensors.Children.Add(temperatureName);
				Grid.SetColumn(temperatureName, 0);
				Grid.SetRow(temperatureName, row);

				var valueText = new TextBlock
								{
									Margin = new Thickness(0, 2, 0, 2),
									Text = FormatTemperatureValue(temperatureSensor.Reading),
									HorizontalAlignment = HorizontalAlignment.Center
								};

				TemperatureSensors.Children.Add(valueText);
				Grid.SetColumn(valueText, 2);
				Grid.SetRow(valueText, row);

				row++;
			}

			var bottomDivider = new Border
								{
									Background = _columnDividerBrush,
									HorizontalAlignment = HorizontalAlignment.Stretch,
									VerticalAlignment = VerticalAlignment.Stretch
								};
			TemperatureSensors.Children.Add(bottomDivider);
			Grid.SetColumn(bottomDivider, 1);
			Grid.SetRow(bottomDivider, 2);
			// Span row - 1 from row 2 ends at the last sensor row.
			Grid.SetRowSpan(bottomDivider, row - 1);
		}

		private void UpdateVoltageDataTable(MonitorData monitorData)
		{
			var voltages = monitorData.VoltageSensorData;
			// Materialized once so the check and the loop agree.
			voltages = voltages.ToList();

			if (voltages.IsEmpty())
			{
				GridContainingVoltagePanel.Visibility = Visibility.Collapsed;
			}
			else
			{
				GridContainingVoltagePanel.Visibility = Visibility.Visible;
				int row = 3;
				ClearGridValues(VoltageSensors);
				foreach (var voltage in voltages)
				{
					VoltageSensors.RowDefinitions.Add(new RowDefinition());
					if (row % 2 == 0)
					{
						var rectangle = new Border
						{
							Background = _alternateRowShadeBrush,
							HorizontalAlignment = HorizontalAlignment.Stretch,
							VerticalAlignment = VerticalAlignment.Stretch
						};
						VoltageSensors.Children.Add(rectangle);
						// Seven columns: name 0, divider 1, nominal 2, divider 3, reading 4, then
						// any further columns the shading covers.
						Grid.SetColumnSpan(rectangle, 7);
						Grid.SetRow(rectangle, row);
					}

					var voltageName = new TextBlock
					{
						Margin = new Thickness(0, 2, 0, 2),
						Text = voltage.Name,
						HorizontalAlignment = HorizontalAlignment.Center
					};
					VoltageSensors.Children.Add(voltageName);
					Grid.SetColumn(voltageName, 0);
					Grid.SetRow(voltageName, row);

					var nominalText = new TextBlock
					{
						Margin = new Thickness(0, 2, 0, 2),
						Text = FormatVoltageValue(voltage.Nominal),
						HorizontalAlignment = HorizontalAlignment.Center
					};

					VoltageSensors.Children.Add(nominalText);
					Grid.SetColumn(nominalText, 2);
					Grid.SetRow(nominalText, row);

					var valueText = new TextBlock
									{
										Margin = new Thickness(0, 2, 0, 2),
										Text = FormatVoltageValue(voltage.Reading),
										HorizontalAlignment = HorizontalAlignment.Center
									};
					VoltageSensors.Children.Add(valueText);
					Grid.SetColumn(valueText, 4);
					Grid.SetRow(valueText, row);

					row++;
				}

				var firstDivider = new Border
				{
					Background = _columnDividerBrush,
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch
				};
				VoltageSensors.Children.Add(firstDivider);
				Grid.SetColumn(firstDivider, 1);
				Grid.SetRow(firstDivider, 2);
				// Both dividers run from row 2 to the last data row, separating name from nominal
				// and nominal from reading.
				Grid.SetRowSpan(firstDivider, row - 1);

				var secondDivider = new Border
				{
					Background = _columnDividerBrush,
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch
				};
				VoltageSensors.Children.Add(secondDivider);
				Grid.SetColumn(secondDivider, 3);
				Grid.SetRow(secondDivider, 2);
				Grid.SetRowSpan(secondDivider, row - 1);
			}

			// Resize our window height to match the size of our content
			Height = MainGrid.Height;
		}

		private void UpdatePxiClock10SourceData(MonitorData monitorData)
		{
			// The Unknown text stays when the data is null or holds a source other than the four
			// named below.
			string PxiClock10Source = SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_PxiClock10Source_Unknown;
			if (monitorData != null)
			{
				switch (monitorData.Clock10SourceData)
				{
					case ClockSource.Internal:
						PxiClock10Source = SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_PxiClock10Source_Internal;
						break;
					case ClockSource.ExternalBuiltInConnector:
						PxiClock10Source = SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_PxiClock10Source_ExternalBuiltInConnector;
						break;
					case ClockSource.ExternalTimingModule:
						PxiClock10Source = SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_PxiClock10Source_ExternalTimingModule;
						break;
					case ClockSource.ExternalTrig10MHzPort0:
						PxiClock10Source = SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_PxiClock10Source_ExternalTrig10MHzPort0;
						break;
				}
			}

			PxiClock10SourceValue.Text = PxiClock10Source;
		}

		private static string FormatRpmValue(uint rpm)
		{
			// The RPM value is printed as a whole number, e.g. "1200" followed by the RPM
			// abbreviation.
			return $"{rpm} {SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_RevolutionsPerMinuteAbbreviation}";
		}

		private static string FormatTemperatureValue(double temperatureInCelsius)
		{
			// "#.00" keeps two decimals and no forced leading digit: 23.456 gives "23.46" and 0.5
			// gives ".50", using the current culture's separator.
			return $"{temperatureInCelsius.ToString("#.00", CultureInfo.CurrentCulture)} {SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_DegreesCelsiusAbbreviation}";
		}

		private static string FormatVoltageValue(double voltage)
		{
			return $"{voltage.ToString("#.00", CultureInfo.CurrentCulture)} {SystemDesigner.Resources.LocalizedStrings.SystemResourceDialog_VoltsAbbreviation}";
		}

		private static string FormatByteValue(double value)
		{
			int i;
			// Divides by 1024 once per unit step, e.g. 1536 becomes 1.5 with i = 1 (MB).
			for (i = 0; value >= 1024 && i < _byteUnitScale.Length; i++)
			{
				value /= 1024;
			}

			string text;
			// The branch keeps about three significant digits: 500 gives "500 kB", 150000 gives
			// 146.48 shown as "146 MB", 20480 gives "20.0 MB" and 1536 gives "1.50 MB". The 99.95
			// and 9.995 limits catch values that would round up into a wider format, e.g. 9.996 is
			// written "10.0", not "10.00".
			if (i == 0 || value >= 99.95)
			{
				// Invariant culture everywhere here, so the decimal point is always '.'.
				text = value.ToString("#", CultureInfo.InvariantCulture);
			}
			else if (value < 9.995)
			{
				text = value.ToString("0.00", CultureInfo.InvariantCulture);
			}
			else
			{
				text = value.ToString("00.0", CultureInfo.InvariantCulture);
			}

			return $"{text} {_byteUnitScale[i]}";
		}

		private static string ToPercentageFormat(double value)
		{
			// No rounding and no fixed precision: 12.5 gives "12.5%".
			return $"{value.ToString(CultureInfo.InvariantCulture)}%";
		}

		private void ClearGridValues(Grid grid)
		{
			// Keeps the elements whose Name starts with the grid's own Name and removes the rest,
			// including the unnamed rows and dividers built by the update methods. The list is
			// copied first because Children cannot be changed while it is being enumerated.
			foreach (var element in grid.Children.OfType<FrameworkElement>().Where(element => !element.Name.StartsWith(grid.Name, StringComparison.Ordinal)).ToList())
			{
				grid.Children.Remove(element);
			}

			// Recreates the fixed rows: two default rows, then a 1-pixel row at index 2, where the
			// vertical dividers begin.
			grid.RowDefinitions.Clear();
			grid.RowDefinitions.Add(new RowDefinition());
			grid.RowDefinitions.Add(new RowDefinition());
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			// Closing runs OnClosing, which stops the polling loop.
			Close();
		}
	}
}
