using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemDiagram.Design
{
	[DataContract]
	internal sealed class DiscoveredHardwarePaletteLeaf : NationalInstruments.SourceModel.PaletteElementLeaf
	{
		/// <summary>
		/// Stays 0 until ShowDiscoveredElementOverlay is called; the base property
		/// DisplayNumberOfElements decides whether the badge shows.
		/// </summary>
		private int _overlayNumber;

		/// <summary>
		/// Each device leaf is built with its display name, a tooltip title taken from the alias,
		/// and a subtitle holding the model plus any network addresses.
		/// </summary>
		public DiscoveredHardwarePaletteLeaf(string hardwareAlias, string modelName, string image, string target,
			string uniqueId, string elementId, bool isSystemController, IEnumerable<IPAddress> addresses, double weight) :
			base(FormatDisplayName(hardwareAlias, modelName), image, target, uniqueId, weight)
		{
			ElementId = elementId;
			IsSystemController = isSystemController;
			ToolTipTitle = hardwareAlias;
			// The subtitle is built once here, so a later change of the address list does not
			// reach the tooltip.
			ToolTipSubtitle = FormatToolTipSubtitle(modelName, addresses);
		}

		/// <summary>
		/// Gets a bool indicating whether this device is a system controller.
		/// </summary>
		public bool IsSystemController { get; set; }

		/// <inheritdoc/>
		/// <remarks> This property is used to set the number displayed on the overlay.</remarks>
		public override int NumberOfElementsToDisplay => _overlayNumber;

		/// <summary>
		/// Gets the title of the tooltip.
		/// </summary>
		public string ToolTipTitle { get; private set; }

		/// <summary>
		/// Gets the subtitle of the tooltip.
		/// </summary>
		public string ToolTipSubtitle { get; private set; }

		#region MultiSelection

		/// <inheritdoc/>
		public override bool ParticipatesInMultiSelection => false;

		#endregion MultiSelection

		/// <summary>
		/// Formats the display name using the alias and model name.
		/// </summary>
		/// <param name="hardwareAlias"> The hardware alias.</param>
		/// <param name="modelName"> The model name.</param>
		/// <returns> The display name.</returns>
		public static string FormatDisplayName(string hardwareAlias, string modelName)
		{
			// even though the hardware alias is required and the model name is guaranteed to be non-empty,
			// we still check for empty instances in case the metadata is corrupt
			IEnumerable<string> names = new[] { hardwareAlias, modelName }.
				Where(s => !string.IsNullOrEmpty(s));

			// With both alias and model null or empty, a localized "not found" text is used, so
			// the entry never gets a blank name.
			if (!names.Any())
			{
                return Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramPalette_DeviceAliasNotFound;
            }

			// Empty parts are skipped before joining, so no stray space appears: alias "Rack1"
			// with an empty model gives "Rack1", not "Rack1 ".
			return string.Join(" ", names);
		}

		/// <inheritdoc />
		public override InfoTipProvider CreateInfoTipProvider(string title, ImageSource image, Func<string> helpId)
		{
			// The title and image passed in are ignored; the tooltip always shows this leaf's own
			// alias and model plus addresses.
			return new DiscoveredHardwarePaletteLeafInfoTipProvider(ToolTipTitle, ToolTipSubtitle, image, helpId);
		}

		/// <summary>
		/// Formats the tooltip subtitle using the model name and the IP addresses (if any).
		/// </summary>
		/// <param name="modelName"> The model name.</param>
		/// <param name="addresses"> The collection of IP addresses.</param>
		/// <returns> A string of the formatted tooltip subtitle.</returns>
		private string FormatToolTipSubtitle(string modelName, IEnumerable<IPAddress> addresses)
		{
			StringBuilder formattedSubtitle = new StringBuilder();
			formattedSubtitle.Append(modelName);
			// With no addresses the subtitle is the model name alone, with no trailing line break.
			if (addresses.Any())
			{
				formattedSubtitle.AppendLine();
				string twoCharSeparator = LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture);
				formattedSubtitle.Append(string.Join(twoCharSeparator, addresses));
			}

			return formattedSubtitle.ToString();
		}

		/// <summary>
		/// Shows an overlay onto all discovered hardware palette leaves, indicating the total number of elements
		/// contained in the leaf's corresponding category.
		/// </summary>
		/// <param name="overlayNumber">An integer representing how many of an element this palette element contains, as
		/// shown to the user.</param>
		public void ShowDiscoveredElementOverlay(int overlayNumber)
		{
			// Sets the flag before storing the number; the count is read only through
			// NumberOfElementsToDisplay.
			DisplayNumberOfElements = true;
			_overlayNumber = overlayNumber;
		}

		/// <summary>Class that encapsulates the key functionality for the elements merged into the discovered hardware palettes.</summary>
		private sealed class DiscoveredHardwarePaletteLeafInfoTipProvider : NationalInstruments.ContextualHelp.InfoTipProvider
        {
			private string _subtitle;
			/// <summary>
			/// Shared by all instances so the resource dictionary is loaded once and not for every
			/// tooltip.
			/// </summary>
			private static Style _discoveredHardwareStyle;

			/// <summary>
			/// Creates an instance of this type.
			/// </summary>
			/// <param name="title">The title for the info tip.</param>
			/// <param name="subtitle">The subtitle for the info tip.</param>
			/// <param name="image">The image for the info tip.</param>
			/// <param name="helpId">Help ID generator.</param>
			public DiscoveredHardwarePaletteLeafInfoTipProvider(string title, string subtitle, ImageSource image, Func<string> helpId)
				: base(title, image, helpId)
			{
				_subtitle = subtitle;
			}

			/// <summary>
			/// Gets or sets the subtitle to be displayed using the <see cref="DiscoveredHardwarePaletteLeafInfoTipProvider"/>.
			/// </summary>
			public string Subtitle
			{
				get { return _subtitle; }
				set
				{
					if (_subtitle != value)
					{
						_subtitle = value;
						OnPropertyChanged("Subtitle");
					}
				}
			}

			/// <summary>
			/// Overrides the default ConfigureToolTip method using the discovered hardware info tip style.
			/// </summary>
			/// <param name="toolTip">the tooltip to configure.</param>
			/// <param name="explicitStyle">explicit style.</param>
			protected override void ConfigureToolTip(System.Windows.Controls.ToolTip toolTip, Style explicitStyle)
			{
				// Any explicit style passed in is replaced by the discovered hardware style.
				base.ConfigureToolTip(toolTip, DiscoveredHardwareStyle);
			}

			private static Style DiscoveredHardwareStyle
			{
				get
				{
					// If the dictionary holds no style under that key, this stays null and the
					// lookup runs again on the next access.
					if (_discoveredHardwareStyle == null)
					{
						ResourceDictionary dict = new
							ResourceDictionary { Source = new Uri("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/InfoTipDictionary.xaml", UriKind.RelativeOrAbsolute) };
						_discoveredHardwareStyle = dict["DiscoveredHardwareInfoTipProviderStyle"] as Style;
					}

					return _discoveredHardwareStyle;
				}
			}
		}
	}
}
