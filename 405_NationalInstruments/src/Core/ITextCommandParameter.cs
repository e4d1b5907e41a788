namespace NationalInstruments.Core
{
    // Written new: the text parameter as 288's data viewer document reads and sets it (its configuration boxes).

    /// <summary>A command parameter that carries a text.</summary>
    public interface ITextCommandParameter : ICommandParameter
    {
        /// <summary>Gets or sets the text.</summary>
        string Text { get; set; }

        /// <summary>Gets or sets whether the text is shown in italics.</summary>
        bool Italicize { get; set; }
    }

    /// <summary>The text parameter of the shell.</summary>
    public partial class TextCommandParameter : ITextCommandParameter
    {
    }
}
