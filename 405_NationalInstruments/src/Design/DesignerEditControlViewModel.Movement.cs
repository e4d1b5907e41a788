using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    public partial class DesignerEditControlViewModel
    {
        private MovementHelper _movementHelper;

        /// <summary>Gets or sets the helper that moves the designer's elements (a tool may put its own in place).</summary>
        public MovementHelper MovementHelper
        {
            get { return _movementHelper ?? (_movementHelper = new MovementHelper(this, null)); }
            set { _movementHelper = value; }
        }

        /// <summary>Gets the root element the designer shows: its edit control's root element, else the definition.</summary>
        public Element RootModel => EditControl?.EditorInfo?.RootElement ?? Definition;

        /// <summary>Gets the visual that shows the root element.</summary>
        public PlatformVisual RootModeledVisual => TryGetVisualForModel(RootModel);
    }
}
