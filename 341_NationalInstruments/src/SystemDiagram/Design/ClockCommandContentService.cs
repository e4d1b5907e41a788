/*
 * Builds the configuration pane commands for a clock node. The header and documentation content
 * come first. After them come two collapsed groups: a system diagram group with the
 * show-in-palette setting, and a clock speed group with frequency and period. The frequency
 * becomes an editable numeric box only when ResourceCommands.CanEditFrequency allows it, and the
 * period is always read-only.
 */
using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Service for getting the commands for the properties of a Clock node.
    /// </summary>
    public sealed class ClockCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ResourceCommands.SystemDiagramGroup, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(ResourceCommands.SetShowInPaletteProperty);
                }

                using (context.AddGroup(ResourceCommands.ClockSpeedGroup, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    // One read-only box factory serves both the non-editable frequency and the
                    // period.
                    var readOnlyTextBox = new TextBoxFactory { IsReadOnly = true };

                    if (ResourceCommands.CanEditFrequency(content))
                    {
                        double minimumFrequency = content.GetValueOrProvidedSymbolDefault(ResourceSymbols.MinimumFrequency);
                        double maximumFrequency = content.GetValueOrProvidedSymbolDefault(ResourceSymbols.MaximumFrequency);
                        // The bounds are divided by 1E6 to match the MHz unit shown, so a stored
                        // minimum of 10000000 and maximum of 200000000 give an accepted range of
                        // 10 to 200.
                        var frequencyTextBox = new NumericTextBoxFactory(SolvaNia.Double, new Range<double>(minimumFrequency / 1E6, maximumFrequency / 1E6))
                        {
                            UnitAnnotations = "MHz"
                        };

                        context.Add(ResourceCommands.SetClockFrequency, frequencyTextBox);
                    }
                    else
                    {
                        context.Add(ResourceCommands.SetClockFrequency, readOnlyTextBox);
                    }

                    context.Add(ResourceCommands.SetClockPeriod, readOnlyTextBox);
                }
            }
        }
    }
}
