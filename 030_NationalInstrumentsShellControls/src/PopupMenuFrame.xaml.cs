namespace NationalInstruments.ShellControls
{
    public partial class PopupMenuFrame
    {
    }
}
