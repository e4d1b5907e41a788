using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Represents a card that the app doesn't know how to handle. Typically this would be
    /// a card from a VI design plug-in (ex. VI Scripting) which is no longer available.
    /// This card shouldn't allow copying or renaming because it will have to be mutated
    /// to something else when the target for the missing plug-in is available.
    /// </summary>
    public class UnknownCardViewModel : CardViewModel
    {
        public UnknownCardViewModel(Element content)
            : base(content)
        {
        }

        /// <see cref="BaseCardViewModel.CanCopy"/>
        public override bool CanCopy
        {
            // Copying is blocked because the content will have to be mutated once its plug-in is
            // available again.
            get { return false; }
        }

        /// <see cref="BaseCardViewModel.CanRename"/>
        public override bool CanRename()
        {
            // Renaming is also blocked, and CardControl.CanEditText checks this, so inline editing
            // never starts on these cards.
            return false;
        }
    }
}
