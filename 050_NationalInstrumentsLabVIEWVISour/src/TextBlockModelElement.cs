namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using NationalInstruments.LabVIEW.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// A model element that represents a simple TextBlock.
    /// </summary>
    [ExportXamlElement("System.Windows.Controls.TextBlock")]
    public class TextBlockModelElement : FrontPanelModelElement, IDropObject, IPlacementNotify
    {
        #region Constructor

        /// <summary>
        /// Constructor.  Constructs an instance of the model.
        /// </summary>
        public TextBlockModelElement()
        {
        }

        /// <summary>
        /// Finish Init Positions Bounds, Properties, Terminals
        /// Know that the element has been added
        /// </summary>
        protected override void FinishInitializing()
        {
            base.FinishInitializing();
        }

        #endregion

        #region Selectable / Reparentable / Resizable

        /// <summary>
        /// Gets whether the element is selectable.
        /// </summary>
        public override bool Selectable
        {
            get
            {
                // A non-empty buddy owner marks this text as a label attached to another element.
                string buddyOwner = BuddyReferencePropertiesWrapper.GetBuddyOwner(this);
                if (!string.IsNullOrEmpty(buddyOwner))
                {
                    // A collapsed label has no visible area, so it is not selectable; visible
                    // labels fall through to the base rule.
                    var visibility = (Visibility)GetValueProperty(new PropertyIdentifier("Visibility"));
                    if (visibility == Visibility.Collapsed)
                    {
                        return false;
                    }
                }

                return base.Selectable;
            }
        }

        /// <summary>
        /// Gets whether the element is reparentable.
        /// </summary>
        public override bool Reparentable
        {
            get
            {
                string buddyOwner = BuddyReferencePropertiesWrapper.GetBuddyOwner(this);
                if (!string.IsNullOrEmpty(buddyOwner))
                {
                    // If text is a label, it's always reparented with its buddy
                    return false;
                }

                // Free-standing text blocks follow the base reparenting rules.
                return base.Reparentable;
            }
        }

        #endregion

        #region TextBox Editing

        /// <summary>
        /// Gets or sets the text of this textblock
        /// </summary>
        /// <value>The text of the textblock</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Makes sense to me")]
        public string Text
        {
            get
            {
                // Returns null when the stored value is not a string.
                return GetValueProperty(new PropertyIdentifier("Text")) as string;
            }

            set
            {
                SetValueProperty(new PropertyIdentifier("Text"), value);
            }
        }

        /// <summary>
        /// Determine whether to allow In-Place editing of the text.
        /// By default, text blocks are not in-place editable.
        /// </summary>
        /// <param name="source">The FrameworkElement over which the mouse click occurred.</param>
        /// <returns>Overridden to return true.
        /// </returns>
        public override bool CanEditText(FrameworkElement source)
        {
            return true;
        }

        /// <summary>
        /// This method returns the FrameworkElement that is to be focused.
        /// </summary>
        /// <param name="source">The FrameworkElement over which the mouse click occurred.</param>
        /// <returns>
        /// Returns the framework element that is to contain the TextBox
        /// </returns>
        public override FrameworkElement EditText(FrameworkElement source)
        {
            DesignerEditControl dec = DesignerEditControl.GetDesigner(source);
            // The visual for this model is looked up in the designer that contains the clicked
            // element.
            return dec.TryGetVisualForModel(this);
        }

        /// <summary>
        /// This method can be overridden to customize the appearance of the
        /// TextBox through which editing of the text occurs.
        /// </summary>
        /// <param name="box">The box through the editor.</param>
        public override void CustomizeTextBox(TextBox box)
        {
            // Only free-standing text, with no owner, accepts Return for multi-line input; owned
            // labels stay single-line.
            if (GetOwnerElement() == null)
            {
                box.AcceptsReturn = true;
            }
        }

        /// <summary>
        /// This method returns the FrameworkElement that is to be focused.
        /// </summary>
        /// <param name="source">The FrameworkElement over which the mouse click occurred.</param>
        /// <param name="navigate">How the method is to use the source param.</param>
        /// <returns>
        /// Returns the framework element that is to contain the TextBox
        /// </returns>
        public override FrameworkElement EditText(FrameworkElement source, TextEditorNavigation navigate)
        {
            // In-place editing only starts for no navigation; any navigation request returns null.
            if (navigate == TextEditorNavigation.None)
            {
                return EditText(source);
            }

            return null;
        }

        /// <summary>
        /// This method is used to perform any action after the In-Place editing
        /// of the text has finished.  Typically, this will pop focus out of any
        /// box or editing mode.
        /// </summary>
        /// <param name="source">The FrameworkElement over which the mouse click occurred.</param>
        public override void FinishEdit(FrameworkElement source)
        {
            // nothing to do
        }

        /// <summary>
        /// This method returns the text that is to be edited by the control.
        /// </summary>
        /// <param name="source">The source of the text.</param>
        /// <returns>
        /// Returns the text to edit.
        /// </returns>
        public override string GetText(FrameworkElement source)
        {
            return Text;
        }

        /// <summary>
        /// This method sets the text which was edited by the control.
        /// </summary>
        /// <param name="source">The source of the text.</param>
        /// <param name="value">The new value of the text.</param>
        public override void SetText(FrameworkElement source, string value)
        {
            Text = value;
        }

        /// <summary>
        /// Call this method to find the elements that are to be selected instead of
        /// this element.
        /// </summary>
        /// <returns>The list of elements to add instead of this element to the existing
        /// selection when control selecting.</returns>
        public override IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                // Control-selecting an owned label selects its owner instead; unowned text adds
                // nothing.
                Element owner = GetOwnerElement();
                if (owner != null)
                {
                    return new List<Element>()
                    {
                        owner
                    };
                }
                else
                {
                    return Enumerable.Empty<Element>();
                }
            }
        }
        #endregion

        #region IDropObject Interface

        bool IDropObject.IsDropObject
        {
            get { return true; }
        }

        #endregion

        #region Element properties
        /// <summary>
        /// Gets value indicating whether or not the element is resizable
        /// </summary>
        public override bool Resizable
        {
            // Text block size follows its content, so it is not resizable.
            get { return false; }
        }

        /// <summary>
        /// Should drop a default terminal (box constant, etc)
        /// </summary>
        public override bool DropDefaultTerminal
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region IPlacementNotify Members

        /// <summary>
        /// Method called when the element this interface is attached to is placed or cancelled.
        /// </summary>
        /// <param name="args"><see cref="PlacementReleaseEventArgs"/>.</param>
        public void Placed(PlacementReleaseEventArgs args)
        {
            // We will only be placed if the element is placed and not cancelled
            // and we are not wired to a buddy and we are being directly dropped on the
            // block diagram and we are not a paste action.
            if (args.Status == PlacementStatus.Placed
                && args.NewItems.Count() == 1
                && !args.IsPaste
                && GetOwnerElement() == null)
            {
                // Only a single, non-pasted, unowned item reaches here, so the first new item is
                // the placed text block.
                FrameworkElement fe = args.NewItems.First().View;
                DesignerEditControl dec = DesignerEditControl.GetDesigner(fe);
                if (dec != null)
                {
                    Action after = null;
                    TextTool textTool = TextTool.GetTextTool(fe);
                    if (textTool != null)
                    {
                        // Editing is queued on the dispatcher rather than run now, so it starts
                        // after placement finishes.
                        Dispatcher dispatcher = Host.Dispatcher;
                        after = after ?? (() =>
                        {
                            textTool.EditText(fe);
                        });
                        dispatcher.BeginInvoke(after);
                    }
                }
            }
        }

        #endregion
    }
}
