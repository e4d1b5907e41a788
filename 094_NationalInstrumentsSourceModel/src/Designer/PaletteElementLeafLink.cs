/*
 * Shows another palette leaf as a second entry. Each overridden property reads and writes the
 * linked leaf, so both entries share one state rather than holding copies. Property-change
 * notifications raised by the linked leaf are raised again by this element, so anything bound to
 * the link stays current.
 */
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A palette element that links to another palette element.
    /// </summary>
    public class PaletteElementLeafLink : PaletteElementLeaf
    {
        /// <summary>
        /// The linked palette element.
        /// </summary>
        public PaletteElementLeaf Link { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteElementLeafLink"/> class.
        /// </summary>
        /// <param name="link">The linked palette element.</param>
        internal PaletteElementLeafLink(PaletteElementLeaf link)
        {
            Link = link;
            // Subscribing here lets a change made directly on the linked leaf reach listeners of
            // this element too. A null link throws at this line, because it is dereferenced.
            link.PropertyChanged += Link_PropertyChanged;
        }

        private void Link_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The same property name is passed on, so a binding to a property on the link
            // refreshes exactly as a binding on the original would.
            Notify(e.PropertyName);
        }

        #region Functions to delegate

        /// <inheritdoc />
        public override string Display
        {
            get { return Link.Display; }
            // Writing through the link changes the shared leaf, so every link to it shows the new
            // value.
            set { Link.Display = value; }
        }

        /// <inheritdoc />
        public override string ImagePath
        {
            get { return Link.ImagePath; }
            set { Link.ImagePath = value; }
        }

        /// <inheritdoc />
        public override string ToolTip
        {
            get { return Link.ToolTip; }
            set { Link.ToolTip = value; }
        }

        /// <inheritdoc />
        public override string UniqueId
        {
            get { return Link.UniqueId; }
            internal set { Link.UniqueId = value; }
        }

        /// <inheritdoc />
        public override bool Enabled
        {
            get { return Link.Enabled; }
            set { Link.Enabled = value; }
        }

        /// <inheritdoc />
        public override bool Dirty
        {
            get { return Link.Dirty; }
            // The dirty flag lives on the linked leaf, so marking a link dirty also marks the
            // original.
            internal set { Link.Dirty = value; }
        }

        /// <inheritdoc />
        public override string Summary
        {
            get { return Link.Summary; }
            set { Link.Summary = value; }
        }

        /// <inheritdoc />
        public override UIElement StatusControl
        {
            get { return Link.StatusControl; }
            set { Link.StatusControl = value; }
        }

        /// <inheritdoc />
        public override string Target
        {
            get { return Link.Target; }
            set { Link.Target = value; }
        }

        #endregion
    }
}
