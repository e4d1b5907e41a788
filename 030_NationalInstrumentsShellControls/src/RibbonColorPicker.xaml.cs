namespace NationalInstruments.ShellControls
{
    public partial class RibbonColorPicker
    {
    }
}
