namespace NationalInstruments.Design
{
    // Written new: whether the aggregate tool routes the designer's input by its own rule, which part 318's panel edit
    // control turns off for its tool set.
    public partial class AutoToolViewModel
    {
        /// <summary>Gets or sets whether the tool routes the designer's input to its tools by a rule of its own rather
        /// than in the order of <see cref="Tools"/>.</summary>
        public bool UseCustomEventRouting { get; set; } = true;
    }
}
