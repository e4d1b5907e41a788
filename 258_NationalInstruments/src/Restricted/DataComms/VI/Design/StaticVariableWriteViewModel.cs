/*
 * Supplies the designer view model for the static variable write node; its single override chooses
 * the foreground icon from the shared-variable resources.
 */
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class StaticVariableWriteViewModel : NationalInstruments.Design.NodeViewModel
    {
        public StaticVariableWriteViewModel(NationalInstruments.DataComms.VI.SourceModel.StaticVariableWrite model)
            : base(
            (NationalInstruments.SourceModel.Node)model)
        {
        }
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
        {
            get
            {
                // The icon path is under SharedVariable, and every read constructs a new
                // ResourceUri.
                return new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.DataComms.DataCommsResource), "VI/Design/Resources/SharedVariable/SVDynamicWrite");
            }
        }
    }
}
