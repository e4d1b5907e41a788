/*
 * Supplies the designer view model for the static variable read node; its single override chooses
 * the foreground icon from the shared-variable resources.
 */
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class StaticVariableReadViewModel : NationalInstruments.Design.NodeViewModel
    {
        public StaticVariableReadViewModel(NationalInstruments.DataComms.VI.SourceModel.StaticVariableRead model)
            : base(
            (NationalInstruments.SourceModel.Node)model)
        {
        }
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
        {
            get
            {
                // The icon path is under SharedVariable, and a new ResourceUri is made on each
                // read.
                return new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.DataComms.DataCommsResource), "VI/Design/Resources/SharedVariable/SVDynamicRead");
            }
        }
    }
}
