/*
 * Provides the shared choice command for physical units of standard unit models. GetChoices
 * collects each selected model's SupportedUnits into two sets, lists every unit in the second set
 * as a choice labelled with its localized name and abbreviation, and marks each one by whether it
 * is also in the first set. A separator is placed between neighbouring units whose base units
 * differ and which share no named group, so related units stay together in the order the set
 * yields them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetUnitsCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetUnitsCommand());
        private SetUnitsCommand()
            : base(UnitModel.UnitsSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetUnitsEnumCommand";
            LabelTitle = LocalizedStrings.PhysicalUnits;
            Weight = 0.8;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            HashSet<Unit> intersectionOfSupportedUnits;
            HashSet<Unit> unionOfSelectedUnits;
            // Fills both sets from all selected StandardUnitModel items at once; other selected
            // view models are ignored.
            this.GetSelectedModels<StandardUnitModel>(selection).Select(m=>m.SupportedUnits).GetIntersectionAndUnion(out intersectionOfSupportedUnits, out unionOfSelectedUnits);
            var choices = new List<ChoiceCommandParameterChoice>();
            // Starting from the first unit means the first pass compares that unit with itself, so
            // the list never begins with a separator; with an empty set the loop does not run and
            // no choices are returned.
            Unit previousUnit = unionOfSelectedUnits.FirstOrDefault();
            foreach (Unit unit in unionOfSelectedUnits)
            {
                // Both conditions must hold, so a separator goes in only when the base units
                // differ and the units are not in one group. For example, with units A and B on
                // the same base units and then C on different ones with no group, the list becomes
                // A, B, separator, C.
                if ((previousUnit.GetBaseUnits() != unit.GetBaseUnits()) && !InSameGroup(unit, previousUnit))
                {
                    choices.Add(ChoiceCommandParameterChoice.Separator);
                }
                previousUnit = unit;
                // The label reads as the localized name followed by the abbreviation in
                // parentheses, and the last argument is true only when the unit is also in the
                // first set.
                choices.Add(new ChoiceCommandParameterChoice(unit,
                                                             null,
                                                             $"{unit.ToLocalizedString()} ({unit.ToAbbreviation()})",
                                                             intersectionOfSupportedUnits.Contains(unit)));
            }
            return choices;
        }

        /// <summary>
        /// True only when unit1 has a non-empty group equal to unit2's group; two units that both
        /// lack a group never count as the same group.
        /// </summary>
        private static bool InSameGroup(Unit unit1, Unit unit2)
        {
            return !string.IsNullOrEmpty(unit1.GetGroup()) && unit1.GetGroup().Equals(unit2.GetGroup());
        }
    }
}
