using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This class represents a dependent element and what properties of that dependent element
    /// should be changed if some <see cref="Case"/> were to generate a true value in its Evaluate.
    /// </summary>
    public class CaseAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CaseAction"/> class.
        /// </summary>
        public CaseAction()
        {
            // Keys are the settings to change and values are their new text, read later through
            // ChangeInfo.GetValue.
            Changes = new Dictionary<ChangeType, string>();
        }

        /// <summary>
        /// Gets the ID of the item we're supposed to change.
        /// </summary>
        public string ID { get; internal set; }

        /// <summary>
        /// Gets all of the changes we need to make to the item.
        /// </summary>
        public Dictionary<ChangeType, string> Changes { get; internal set; }

        /// <summary>
        /// Adds a specific instance of this CaseAction to the modifiedElements list.
        /// If the item is already there, it overwrites the specific details of that item.
        /// </summary>
        /// <param name="modifiedElements">The modified elements to be properly updated with the changes made by this action.</param>
        internal void AddAction(Dictionary<string, ChangeInfo> modifiedElements)
        {
            // The ID prefix picks the change-info type: "p:" for properties, "c:" for commands,
            // "m:" for messages. A null ID throws here.
            if (!modifiedElements.ContainsKey(ID))
            {
                if (ID.StartsWith("p:"))
                {
                    modifiedElements[ID] = new PropertyChangeInfo();
                }
                else if (ID.StartsWith("c:"))
                {
                    modifiedElements[ID] = new CommandChangeInfo();
                }
                else if (ID.StartsWith("m:"))
                {
                    modifiedElements[ID] = new MessageChangeInfo();
                }
                else { return; } //Unknown type to modify
            }

            //If the item exists but the changes are not yet set, go ahead and set them
            if (modifiedElements[ID].Overrides == null || modifiedElements[ID].Overrides.Count == 0)
            {
                // The changes are copied, so later overwrites by other actions never alter this
                // action's own dictionary.
                modifiedElements[ID].Overrides = new Dictionary<ChangeType, string>(this.Changes);
            }
            else
            {
                //The item IS in the list and the changes have been set.  Overwrite them
                foreach (var kvp in Changes)
                {
                    // Later actions win for each key they set, and keys they do not mention keep
                    // earlier values.
                    modifiedElements[ID].Overrides[kvp.Key] = kvp.Value;
                }
            }
        }

    }
}
