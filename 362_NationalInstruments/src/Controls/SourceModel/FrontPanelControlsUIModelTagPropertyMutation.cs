using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// A public <see text="class"/> that migrates the Vertical Scale of a Cursor to be robust against future changes to 
    /// ID strings.
    /// </summary>
    public class FrontPanelControlsUIModelTagPropertyMutation : ForwardMutation
    {
        /// <summary>
        /// Constructs a new FrontPanelControlsUIModelTagPropertyMutation with the specified version and date added.
        /// </summary>
        /// <param name="version">A System.Version object that contains the major, minor, and release version numbers
        /// for the mutation. The version must not change between an alpha and beta release of LabVIEW.</param>
        /// <param name="dateAdded">A System.DateTime object indicating the date the mutation was added.</param>
        public FrontPanelControlsUIModelTagPropertyMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutates the source model XML to the current version.
        /// </summary>
        /// <param name="rootElement">XElement root containing the source model.</param>
        /// <param name="addedNamespaces">Tells which namespaces were added and the version they were added in.</param>
        /// <returns><see langword="true"/> if any changes were made, <see langword="false"/> otherwise.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool changesMade = false;
            addedNamespaces = null;
            const string cursorsPreviousScaleUIModelId = "[UIModel]0";

            IEnumerable<XElement> cursorElements = rootElement.Descendants(XName.Get("Cursor", "http://www.ni.com/Controls.LabVIEW.Design"));
            foreach (XElement cursorElement in cursorElements)
            {
                string newVerticalScaleId = null;
                XAttribute verticalScaleElement = cursorElement.Attribute(XName.Get("VerticalScale"));
                if (verticalScaleElement != null)
                {
                    // Only cursors still pointing at "[UIModel]0" are repointed; any other value
                    // is kept, so already upgraded panels are left alone.
                    if (verticalScaleElement.Value.Equals(cursorsPreviousScaleUIModelId))
                    {
                        //* The un-migrated panel will be in a state where .VerticalScale = "[UIModel]0", pointing to the Horizontal axis since it was the 0th child on graph
                        //* After this mutation the panel is in a state where a new Vertical axis was added in 15.0 shifting the key for Horizontal to be '1', correcting the bug
                        foreach (XElement graphChildElement in cursorElement.Parent.Descendants(XName.Get("Axis", "http://www.ni.com/Controls.LabVIEW.Design")))
                        {
                            XAttribute orientation = graphChildElement.Attribute(XName.Get("Orientation"));
                            // An axis without an Orientation attribute counts as vertical, as does
                            // one that states Vertical.
                            if (orientation == null || orientation.Value.Equals("[SMOrientation]Vertical"))
                            {
                                XAttribute id = graphChildElement.Attribute(XName.Get("Id"));
                                // The first matching axis must carry an Id attribute; if it does
                                // not, this line throws.
                                newVerticalScaleId = "[UIModel]" + id.Value;
                                break; // Instead of a xpath expression using top() in xpath2 expression, loop breaks at first "Vertical" oriented Axis child on Graph
                            }
                        }
                    }
                    // When no vertical axis is found, the cursor keeps its value and no change is
                    // reported.
                    if (newVerticalScaleId != null)
                    {
                        verticalScaleElement.Value = newVerticalScaleId; // if there was no vertical axis found as a child, that means there is already a Migrated panel whose UIModel IDs digits are already 2 digits long
                        changesMade = true;
                    }
                }
            }
            return changesMade;
        }
    }
}
