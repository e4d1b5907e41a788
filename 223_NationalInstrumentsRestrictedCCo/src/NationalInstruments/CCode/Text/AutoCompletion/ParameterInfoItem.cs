/*
 * An immutable parameter-info entry: an HTML description and a selected flag, both fixed by the
 * constructor because the setters are private.
 */
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.CCode.Text.AutoCompletion
{
    internal class ParameterInfoItem : ITextCodeParameterInfoItem
    {
        public ParameterInfoItem(string description, bool selected)
        {
            Description = description;
            Selected = selected;
        }

        public string Description { get; private set; }

        public bool Selected { get; private set; }
    }
}
