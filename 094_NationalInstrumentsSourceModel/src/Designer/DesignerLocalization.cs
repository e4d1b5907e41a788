
namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Event args for palette elements
    /// </summary>
    public class PaletteElementEventArgs : System.EventArgs
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="model">DesignerPagetteBase being queried</param>
        /// <param name="element">PaletteElement that is being instantiated</param>
        public PaletteElementEventArgs(DesignerPaletteBase model, PaletteElement element)
        {
            // Both arguments are stored as given, with no null check, so handlers may receive null
            // for either.
            this.Model = model;
            this.Element = element;
        }

        /// <summary>
        /// The parent model
        /// </summary>
        public DesignerPaletteBase Model
        {
            // Settable, so a handler can replace the palette seen by later handlers of the same
            // event.
            get;
            set;
        }

        /// <summary>
        /// The element that is being instantiated
        /// </summary>
        public PaletteElement Element
        {
            // Writable, so a handler can swap in a different palette element for the one being
            // instantiated.
            get;
            set;
        }
    }

    /// <summary>
    /// Event args for palette elements that can be cancelled
    /// </summary>
    public class CancelPaletteElementEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="model">DesignerPagetteBase being queried</param>
        /// <param name="element">PaletteElement that is being instantiated</param>
        public CancelPaletteElementEventArgs(DesignerPaletteBase model, PaletteElement element)
        {
            // No null checks are made; Cancel starts false from CancelEventArgs, so creation
            // proceeds unless a handler sets it.
            this.Model = model;
            this.Element = element;
        }

        /// <summary>
        /// The parent palette
        /// </summary>
        public DesignerPaletteBase Model
        {
            // Writable, so handlers can change the palette reference that later handlers see.
            get;
            set;
        }

        /// <summary>
        /// The element that is being instantiated
        /// </summary>
        public PaletteElement Element
        {
            // Handlers may replace the element being instantiated as well as cancel creation
            // through Cancel.
            get;
            set;
        }
    }
}
