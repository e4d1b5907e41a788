namespace NationalInstruments.Design
{
    // Written new (declared in no part): the designer's operate tool, which 295's .NET interface editor and 260's
    // JavaScript library editor put before their placement tool, and 235's HTML panel uses while it runs.

    /// <summary>
    /// The view model of the designer's tool that operates the controls shown (a run-time panel, an editor whose
    /// controls are its interface): it edits nothing and has no visual of its own, so the pointer reaches the controls
    /// under it.
    /// </summary>
    public class OperateToolViewModel : DesignerToolViewModel
    {
        /// <inheritdoc />
        public override bool IsEditTool => false;

        /// <summary>Makes no visual: the controls under the pointer take its input.</summary>
        /// <returns>Null.</returns>
        protected override IDesignerTool CreateTool()
        {
            return null;
        }
    }
}
