using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System.Diagnostics.CodeAnalysis;
using System;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This mutation updates all Tab Controls by adding TabIndex on all the children of
    /// the panel TabControlPanel in Tab item.
    /// Tab Index was moved to Tab Controls in version [4.5].
    /// Hence when opening a pre-ante script the TabIndex property is added to its children 
    /// when the vi is loaded which happens after the TabIndex is updated during the loading 
    /// of a VI (which contains TabControls) and when mutations are applied).
    /// </summary>
    public class AddTabIndexForChildrenOfTabControlMutation : IXmlMutation
    {
        #region Construction

        public AddTabIndexForChildrenOfTabControlMutation(XName elementName, Version version, DateTime dateAdded, MutationAttributes attributes = MutationAttributes.Forward)
        {
            _elementName = elementName; 
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        #endregion

        #region IXmlMutation Members

        public MutationAttributes Attributes { get; private set; }

        public Version Version { get; private set; }

        public DateTime DateAdded { get; private set; }

        
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool result = false;
            // Only tab controls carrying a TabIndex attribute pass their value down; the others
            // are left as they are.
            foreach (var tabControl in rootElement.Descendants(_elementName))
            {
                var tabIndexAttribute = tabControl.Attribute(_tabIndexAttributeXName);
                // Only the tab controls which have specified the TabIndex.
                if (tabIndexAttribute != null)
                { 
                    // TabControlPanel are apart of the useless children that was in the .pnl
                    // To support opening a .pnl pre-Ante version 4.5, TabControlPanel 
                    // is kept in mutation "RemoveUselessChildren".
                    // Apply to all the children of the TabControlPanel.
                    foreach (var tabControlPanel in tabControl.Elements())
                    {
                        foreach (var child in tabControlPanel.Elements())
                        {
                            child.SetAttributeValue(_tabIndexAttributeXName, tabIndexAttribute.Value);
                            // Set once per child, so a tab control with a TabIndex but no children
                            // leaves the result false.
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Forward only: the extra children were already removed when converting to panel, so there
        /// is no backward step to run.
        /// </summary>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // When converting to panel, the additional children was already removed, we do not need to revert back 
            // Should never come into this code
            throw new NotSupportedException();
        }
        
        #endregion

        private readonly XName _elementName;
        private static readonly XName _tabIndexAttributeXName = XName.Get("TabIndex");
    }
}
