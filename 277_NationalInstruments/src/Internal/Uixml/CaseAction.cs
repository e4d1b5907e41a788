/*
 * Merges one action's change overrides into a shared map of change records keyed by element ID.
 * The ID prefix chooses the record kind: "p:" property, "c:" command, "m:" message.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Internal.Uixml
{
    public class CaseAction
    {
        public CaseAction()
        {
            this.Changes = new Dictionary<ChangeType, string>();
        }

        public string ID { get; internal set; }

        public Dictionary<ChangeType, string> Changes { get; internal set; }

        internal void AddAction(Dictionary<string, ChangeInfo> modifiedElements)
        {
            // The first action for an ID creates its record. Later actions for the same ID reuse
            // that record and merge into it.
            if (!modifiedElements.ContainsKey(this.ID))
            {
                if (this.ID.StartsWith("p:"))
                {
                    modifiedElements[this.ID] = new PropertyChangeInfo();
                }
                else if (this.ID.StartsWith("c:"))
                {
                    modifiedElements[this.ID] = new CommandChangeInfo();
                }
                else if (this.ID.StartsWith("m:"))
                {
                    modifiedElements[this.ID] = new MessageChangeInfo();
                }
                else
                {
                    // Unexpected ID type
                    return;
                }
            }
            // An ID with no recognized prefix and no existing record returns before this point, so
            // nothing is added. When merging, the later action wins per key: Visible=true plus
            // {Visible=false, IsEnabled=true} gives Visible=false, IsEnabled=true.
            if (modifiedElements[this.ID].Overrides == null ||
                modifiedElements[this.ID].Overrides.Count == 0)
            {
                // A copy is stored, so later merges into the record leave this action's own
                // Changes dictionary unchanged.
                modifiedElements[this.ID].Overrides = new Dictionary<ChangeType, string>(this.Changes);
            }
            else
            {
                foreach (var change in this.Changes)
                {
                    modifiedElements[this.ID].Overrides[change.Key] = change.Value;
                }
            }
        }
    }
}
