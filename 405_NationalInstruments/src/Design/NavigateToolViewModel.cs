namespace NationalInstruments.Design
{
    // Written new (declared in no part): the designer's navigation tool, which part 318's panel edit control puts first
    // in its tool set.

    /// <summary>
    /// The view model of the designer's tool that moves the view over the document (pans it).
    /// </summary>
    public class NavigateToolViewModel : DesignerToolViewModel
    {
        /// <summary>Gets or sets whether the view is panned only while a modifier key is held, so that the other tools get
        /// the pointer otherwise.</summary>
        public bool PanOnModifier { get; set; }

        /// <inheritdoc />
        public override bool IsEditTool => false;

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new DesignerTool(this);
        }
    }
}
