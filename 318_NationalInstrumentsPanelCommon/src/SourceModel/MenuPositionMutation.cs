using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Mutation for CAR 703610 - we used to save the positions of the run-time menus that were left over from design time,
    /// but they had no purpose.  We replaced them with a [float]0 position, so we need to mutate the existing files.
    /// </summary>
    public class MenuPositionMutation : ForwardMutation
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuPositionMutation() : base("5.2.0d0", new DateTime(2017, 8, 18))
        { }

        #endregion Construction

        /// <summary>
        /// Rewrites every Left and Top attribute on Menu elements inside NativeFrontPanel elements
        /// to "[float]0". Returns true only when at least one value actually changed.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var didMutate = false;
            // No namespaces are introduced by this mutation, so callers get null rather than an
            // empty dictionary.
            addedNamespaces = null;
            var panelElements = rootElement.Descendants(XName.Get("NativeFrontPanel", VIModel.VIFormatIdentifier));
            const string floatValue = "[float]0";
            foreach (var panel in panelElements)
            {
                // Descendants, not Elements, so menus nested at any depth under the panel are
                // reset too.
                var menuElements = panel.Descendants(XName.Get("Menu", PanelCommonNamespace.NamespaceName));

                foreach (var menu in menuElements)
                {
                    var leftElement = menu.Attribute(XName.Get("Left"));
                    var topElement = menu.Attribute(XName.Get("Top"));

                    // A missing attribute is left missing rather than added. A value already equal
                    // to "[float]0" is skipped so a file that needs no change reports false.
                    if (leftElement != null && !leftElement.Value.Equals(floatValue))
                    {
                        leftElement.Value = floatValue;
                        didMutate = true;
                    }

                    // Top is checked independently of Left, so a menu with only one of the two
                    // attributes still gets that one reset.
                    if (topElement != null && !topElement.Value.Equals(floatValue))
                    {
                        topElement.Value = floatValue;
                        didMutate = true;
                    }
                }
            }

            return didMutate;
        }
    }
}
