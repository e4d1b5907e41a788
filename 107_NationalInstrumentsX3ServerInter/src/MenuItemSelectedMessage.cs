namespace NationalInstruments.X3.ServerInterfaces
{
    /// <summary>
    /// This message indicates if a menu was selected.
    /// </summary>
    public class MenuItemSelectedMessage : ServerMessage
    {
        /// <summary>
        /// Gets or sets the tag of the menu item that was selected.
        /// </summary>
        public string SelectedItemTag 
        { 
            // No value is enforced, so the tag may be null if the sender never set it.
            get; 
            set; 
        }
    }
}
