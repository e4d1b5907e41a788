namespace NationalInstruments.Design
{
    // Written new: the visuals of a view model's entry that the panel and menu view models of part 318 put into their
    // parents' views.
    public partial class ViewEntry
    {
        /// <summary>Gets or sets the control made for the model (a plot renderer view model points it at the plot's renderer), or null before the view is made.</summary>
        public object ProxiedElement { get; set; }

        /// <summary>Gets or sets the element the designer places for the model (the control in its editing presenter; 309 points
        /// it at the array element it binds), or null
        /// before the view is made.</summary>
        public object EditingElement { get; set; }

        /// <summary>Binds the entry to the view made for the model.</summary>
        /// <param name="proxiedElement">The control made for the model.</param>
        /// <param name="editingElement">The element the designer places.</param>
        public void BindToView(object proxiedElement, object editingElement)
        {
            ProxiedElement = proxiedElement;
            EditingElement = editingElement;
        }
    }
}
