/*
 * Event data carrying package names, with two independent flags that tell handlers whether to
 * select and whether to highlight those packages.
 */
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class SelectAndHighlightDependenciesEventArgs : System.EventArgs
    {
        public SelectAndHighlightDependenciesEventArgs(List<string> packageNames, bool shouldSelect, bool shouldHighlight)
        {
            // The caller's list is stored by reference, not copied, so later changes to it show
            // through PackageNames; null is stored as given.
            PackageNames = packageNames;
            SelectPackages = shouldSelect;
            HighlightPackages = shouldHighlight;
        }

        public IReadOnlyList<string> PackageNames
        {
            get;
        }

        public bool SelectPackages
        {
            get;
        }

        public bool HighlightPackages
        {
            get;
        }
    }
}
