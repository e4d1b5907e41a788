/*
 * Palette leaf for one discovered device. Its label joins the hardware alias and the model name,
 * and its info tip shows the alias as the title with the model name plus network addresses as the
 * subtitle. The count overlay stays at zero until ShowDiscoveredElementOverlay sets a number.
 * CreateInfoTipProvider returns a nested provider that always applies a discovered-hardware
 * tooltip style, which is loaded once from a XAML resource dictionary and shared by every
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using NationalInstruments.ContextualHelp;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Windows.Media;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal sealed class DiscoveredHardwarePaletteLeaf : PaletteElementLeaf
    {
        public DiscoveredHardwarePaletteLeaf(string hardwareAlias,
            string modelName,
            string image,
            string target,
            string uniqueId,
            string elementId,
            bool isSystemController,
            IEnumerable<IPAddress> addresses,
            double weight)
            : base(FormatDisplayName(hardwareAlias, modelName), image, target, uniqueId, weight)
        {
            ElementId = elementId;
            IsSystemController = isSystemController;
            ToolTipTitle = hardwareAlias;
            // The addresses are enumerated only here; the leaf keeps just the formatted text, not
            // the addresses themselves.
            ToolTipSubtitle = FormatToolTipSubtitle(modelName, addresses);
        }

        public bool IsSystemController { get; set; }

        public override int NumberOfElementsToDisplay => _overlayNumber;

        public string ToolTipTitle { get; private set; }

        public string ToolTipSubtitle { get; private set; }

        public override bool ParticipatesInMultiSelection => false;

        public static string FormatDisplayName(string hardwareAlias, string modelName)
        {
            // A null or empty alias replaces the whole label with the localized not-found text,
            // which drops the model name. Otherwise an alias of Alias1 and a model of ModelX give
            // "Alias1 ModelX".
            if (string.IsNullOrEmpty(hardwareAlias))
            {
                return LocalizedStrings.SystemDiagramPalette_DeviceAliasNotFound;
            }

            return $"{hardwareAlias} {modelName}";
        }

        public override InfoTipProvider CreateInfoTipProvider(string title, ImageSource image, Func<string> helpId)
        {
            // The title argument is ignored; the provider uses the title and subtitle fixed in the
            // constructor.
            return new DiscoveredHardwarePaletteLeafInfoTipProvider(ToolTipTitle, ToolTipSubtitle, image, helpId);
        }

        private string FormatToolTipSubtitle(string modelName, IEnumerable<IPAddress> addresses)
        {
            var tooltip = new StringBuilder();

            tooltip.Append(modelName);

            // With no addresses the subtitle is the model name alone. Otherwise the addresses
            // follow on a second line, joined by the current culture's list separator plus a
            // space, so two addresses read "first, second" where the separator is a comma.
            if (addresses.Any())
            {
                tooltip.AppendLine();

                var listSeperator = LocalizationHelpers.GetListSeparatorWithSpace(System.Globalization.CultureInfo.CurrentCulture);
                tooltip.Append(string.Join(listSeperator, addresses));
            }

            return tooltip.ToString();
        }

        // Shows a number overlay on the palette element.
        public void ShowDiscoveredElementOverlay(int overlayNumber)
        {
            DisplayNumberOfElements = true;
            _overlayNumber = overlayNumber;
        }

        private int _overlayNumber;

        /// <summary>
        /// Info tip provider for the palette items.
        /// </summary>
        private sealed class DiscoveredHardwarePaletteLeafInfoTipProvider : InfoTipProvider
        {
            public DiscoveredHardwarePaletteLeafInfoTipProvider(string title, string subtitle, ImageSource image, Func<string> helpId)
                : base(title, image, helpId, InfoTipBehavior.None)
            {
                _subtitle = subtitle;
            }

            public string Subtitle
            {
                get
                {
                    return _subtitle;
                }
                set
                {
                    // PropertyChanged is raised only when the value actually changes.
                    if (_subtitle != value)
                    {
                        _subtitle = value;
                        OnPropertyChanged(nameof(Subtitle));
                    }
                }
            }

            protected override void ConfigureToolTip(ToolTip toolTip, Style explicitStyle)
            {
                // The explicit style passed in is replaced by the discovered-hardware style on
                // every tooltip.
                base.ConfigureToolTip(toolTip, DiscoveredHardwareStyle);
            }

            private static Style DiscoveredHardwareStyle
            {
                get
                {
                    // The style is loaded lazily and cached in a static field. If the key does not
                    // yield a Style, the field stays null and the dictionary is loaded again on
                    // the next access.
                    if (_discoveredHardwareStyle == null)
                    {
                        var resourceDictionary = new ResourceDictionary()
                        {
                            Source = new Uri("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/InfoTipDictionary.xaml", UriKind.RelativeOrAbsolute),
                        };

                        _discoveredHardwareStyle = resourceDictionary["DiscoveredHardwareInfoTipProviderStyle"] as Style;
                    }
                    return _discoveredHardwareStyle;
                }
            }

            private string _subtitle;
            private static Style _discoveredHardwareStyle;
        }
    }
}
