namespace NationalInstruments.UI.WindowsForms
{
}
