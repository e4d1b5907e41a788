using System;
using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// An action for a case.
    /// </summary>
    public class CaseAction
    {
        /// <summary>
        /// Creates a new instance of the CaseAction class.
        /// </summary>
        public CaseAction()
        {
            // An action with no changes still creates the element's entry, but then leaves its
            // overrides empty.
            Changes = new Dictionary<ChangeType, string>();
        }

        /// <summary>
        /// Gets the ID that this action is modifying.
        /// </summary>
        public string ID { get; internal set; }

        /// <summary>
        /// Gets the changes that will be applied.
        /// </summary>
        public Dictionary<ChangeType, string> Changes { get; internal set; }

        /// <summary>
        /// Attempts to add the action to the collection of changes.
        /// </summary>
        /// <param name="modifiedElements">The collection of modified elements.</param>
        internal void AddAction(Dictionary<string, ChangeInfo> modifiedElements)
        {
            // The prefix picks the kind of change record, and that kind must match the element
            // type RulesEngine expects for the ID.
            if (!modifiedElements.ContainsKey(ID))
            {
                // If we did not contain it create the change object.
                if (ID.StartsWith("p:"))
                {
                    // If it starts with p* it is a property.
                    modifiedElements[ID] = new PropertyChangeInfo();
                }
                else if (ID.StartsWith("c:"))
                {
                    // If it starts with a c* it is a command.
                    modifiedElements[ID] = new CommandChangeInfo();
                }
                else if (ID.StartsWith("m:"))
                {
                    // If it starts with a m* it is a message.
                    modifiedElements[ID] = new MessageChangeInfo();
                }
                else
                {
                    // Some internal error.
                    return;
                }
            }

            // We are overwriting our change values on a successful rule application.
            if (modifiedElements[ID].Overrides == null || modifiedElements[ID].Overrides.Count == 0)
            {
                // The first action for an element this pass copies its changes, so later merges
                // never modify this action's own dictionary.
                modifiedElements[ID].Overrides = new Dictionary<ChangeType, string>(Changes);
                return;
            }

            // We have pre-existing values, so merge them in by overwriting anything that collides.
            foreach (var change in Changes)
            {
                // Later actions for the same ID overwrite colliding change types and keep all the
                // others.
                modifiedElements[ID].Overrides[change.Key] = change.Value;
            }
        }
    }
}
