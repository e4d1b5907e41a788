/*
 * A plain data holder that pairs a display name with a formula string and a flag marking character
 * operators; it has no behavior and raises no change notifications.
 */
using System.Windows;
using NationalInstruments.Controls;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    public class DataSetCalculationFunctionViewModel
    {
        public string DisplayName { get; set; }
        public string FormulaString { get; set; }
        public bool IsCharacterOperator { get; set; }
    }
}
