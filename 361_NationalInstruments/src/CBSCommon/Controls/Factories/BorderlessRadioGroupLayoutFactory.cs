/*
 * Builds this layout factory's radio-group visual as a ShellRadioGroup with a zero border
 * thickness, and keeps everything else from RadioGroupLayoutFactory.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// VisualFactory that creates a borderless RadioGroup control.
    /// </summary>
    public class BorderlessRadioGroupLayoutFactory : RadioGroupLayoutFactory
    {
        protected override PlatformVisual CreateVisual()
        {
            return new ShellRadioGroup() { BorderThickness = new Thickness(0) };
        }
    }
}
