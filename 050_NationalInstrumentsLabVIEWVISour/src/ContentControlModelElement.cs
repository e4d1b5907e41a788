using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Base class for all controls that can have a content that can be changed in
    /// the front panel, e.g. buttons or labels
    /// </summary>
    [ExportXamlElement("System.Windows.Controls.ContentControl")]
    public class ContentControlModelElement : FrontPanelModelElement, IDesignerParent, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// The moderator is built once and cached, including a null result, so this flag rather
        /// than a null check records whether creation already ran.
        /// </summary>
        private bool _moderatorCached;
        private IPropertyTypeModerator _cachedModerator;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public ContentControlModelElement()
        {
        }

        /// <summary>
        /// Called by the model serializer when the content has been loaded.
        /// </summary>
        protected override void FinishInitializing()
        {
            base.FinishInitializing();
        }

        #region ModelProperties

        /// <summary>
        /// Returns the content
        /// </summary>
        public XamlElement Content
        {
            get
            {
                // The content is the first child, so this is null when there are no children or
                // when the first child is not a XamlElement.
                return Children.FirstOrDefault() as XamlElement;
            }
        }

        /// <summary>
        /// Helper to set the content child
        /// </summary>
        /// <param name="contentChild">The child to set.</param>
        protected void SetContentChild(Element contentChild)
        {
            // Clearing first keeps the invariant of at most one child, which Content and
            // CanRemoveChildren rely on.
            this.Children.Clear();
            this.Children.Add(contentChild);
        }

        #endregion // ModelProperties

        #region Reparenting

        /// <summary>
        /// Adds the specified elements as children.
        /// </summary>
        /// <param name="infos">The elements to add.</param>
        public virtual void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Only the first info is used; CanAddChildren admits exactly one, and re-setting the
            // same element is skipped so the child list is not cleared and refilled for nothing.
            if (Content != infos.First().Element)
            {
                SetContentChild(infos.First().Element);
            }
        }

        /// <summary>
        /// Returns true if children with the specified model types can
        /// be added.
        /// </summary>
        /// <param name="infos">The elements to add.</param>
        /// <returns>True if children with the specified model types can be added.</returns>
        public virtual bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Elements inside a data template proxy never take dropped children.
            if (Parent is DataTemplateProxy)
            {
                return false;
            }

            // A content control holds a single child, so any other count, including zero, is
            // refused.
            if (infos.Count() != 1)
            {
                return false;
            }

            // we can only handle front panel elements as children...
            var frontPanelChild = infos.First().Element as FrontPanelModelElement;

            // Anything that is not a front panel element, or a null element, is refused here.
            if (frontPanelChild == null)
            {
                return false;
            }

            // ...that aren't already placed on the front panel
            if (frontPanelChild.GetOwnerElement() != null)
            {
                // An element that already has an owner on the panel cannot be dropped in as
                // content.
                return false;
            }

            // and that can act as an element in a front panel container
            return FrontPanelModelElement.IsDroppable(infos.First().Element as XamlElement);
        }

        /// <summary>
        /// Returns true if the specified children can be removed.
        /// </summary>
        /// <param name="infos">Specifies the elements to remove. If null, the request is for removing all.</param>
        /// <returns>True if the specified children can be removed.</returns>
        public virtual bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Removal is allowed only when asked for exactly the single current child; a null
            // infos would throw in Count, even though the doc mentions null.
            if (infos.Count() == 1 && Children.Count() == 1 && infos.First().Element == Children.First())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finishes the reparenting after the regular transaction. This is used by certain wizards that should not get relocated.
        /// </summary>
        /// <param name="infos">Specifies the elements that were moved.</param>
        public virtual void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Removes the specified children.
        /// </summary>
        /// <param name="infos">Specifies the elements to remove. If null, the request is for removing all.</param>
        public virtual void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Gets the preferred reparenting style for this element.
        /// </summary>
        public virtual ReparentingStyle ReparentingStyle
        {
            get { return ReparentingStyle.EvenOdd; }
        }

        /// <summary>
        /// Updates the position of children that were reparented.
        /// </summary>
        /// <param name="infos">The reparenting informations to update.</param>
        public virtual void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }
        #endregion

        #region TextControl
        /// <summary>
        /// The EditText Adapter supports text edit of the Button control
        /// </summary>
        /// <returns>True, back</returns>
        public virtual bool CanEditText()
        {
            // only content models of type string suppor text edit
            object contentValue = GetValueProperty(PropertyIdentifier.Content);
            // A missing content counts as editable text, so a fresh control with no content can
            // still be given a string.
            return contentValue == null || contentValue is string;
        }

        /// <summary>
        /// Determine if text editing is supported on the popup control
        /// </summary>
        /// <param name="source">the source we are inspecting</param>
        /// <returns>True, back</returns>
        public override bool CanEditText(FrameworkElement source)
        {
            // The source must be one of the proxied visuals or lie inside one; the cast assumes
            // every proxied object is a FrameworkElement.
            return ProxiedObjects.Any(visual => visual == source || PlatformSupport.IsAncestorOf((FrameworkElement)visual, source)) && CanEditText();
        }

        /// <summary>
        /// Either returns the source if its a textblock or looks in the children for a textblock and
        /// returns that.
        /// </summary>
        /// <param name="source">Element to look into for a textblock.</param>
        /// <returns>A TextBlock that the model uses for display.</returns>
        public override FrameworkElement EditText(FrameworkElement source)
        {
            // Non-string content yields null so the caller does not start a text edit.
            if (!CanEditText())
            {
                return null;
            }

            // If the source is a TextBlock, we're done.
            if (source is TextBlock)
            {
                return source;
            }
            else
            {
                // cache get the control designer...
                DesignerEditControl designer = DesignerEditControl.GetDesigner(source);

                // Without a designer there is no way to map the model to a visual.
                if (designer == null)
                {
                    return null;
                }

                // typical case: try to get right visual
                FrameworkElement visual = designer.TryGetVisualForModel(this);

                // special case for composite contents...
                if (visual == null)
                {
                    // Inside a data template the designer has no visual for this model, so the
                    // clicked element itself is used.
                    if (GetFirstAncestorOfType<DataTemplateProxy>() != null)
                    {
                        visual = DesignerNodeHelpers.GetSelectableElement(source);
                    }
                    else
                    {
                        // used by drag and drop visuals where the designer model does not have a visual for the element
                        visual = ProxiedObject as FrameworkElement;
                    }
                }
                // if there is a textblock, editing it works. Otherwise we fall back pressing on the button.
                TextBlock child = visual.FindVisualChild<TextBlock>();
                // With no TextBlock the whole visual is returned, so the edit lands on the control
                // itself.
                if (child != null)
                {
                    return child;
                }
                else
                {
                    return visual;
                }
            }
        }

        /// <summary>
        /// Returns the string to edit.
        /// </summary>
        /// <param name="source">Unused, the source of the edit</param>
        /// <returns>The string content of the control</returns>
        public override string GetText(FrameworkElement source)
        {
            // The cast is safe only because CanEditText has checked that the content is null or a
            // string; null content is returned as null, not empty.
            return CanEditText() ? (string)GetValueProperty(PropertyIdentifier.Content) : string.Empty;
        }

        /// <summary>
        /// Sets the text back.
        /// </summary>
        /// <param name="source">The source of the text change</param>
        /// <param name="value">Value to set back on</param>
        public override void SetText(FrameworkElement source, string value)
        {
            // No CanEditText check is made here, so this overwrites any content with the string.
            SetValueProperty(PropertyIdentifier.Content, value);
        }
        #endregion

        #region IProvidePropertyBindingBehavior Members

        /// <summary>
        /// Create a HeuristicTypeModerator for the Control.
        /// </summary>
        /// <returns>
        /// The moderator found or created; or <see langword="null"/> if none found.
        /// </returns>
        public IPropertyTypeModerator CreateModerator()
        {
            // Creation runs on the first call only; later calls return the cached moderator even
            // if the overridable flags change afterwards.
            if (!_moderatorCached)
            {
                // Need to access ReflectedType to insure that the properties are around
                // for use by CombinedPrimaryPropertyMapHelper.Combine which is used by
                // HeuristicPropertyModeratorFactory.
                var temp = ReflectedType;
                // This reads ReflectedType only for its side effect, which has to happen before
                // the moderator is created.
                _cachedModerator = HeuristicCreateModerator();
                _moderatorCached = true;
            }

            return _cachedModerator;
        }

        /// <summary>
        /// This creates the moderator.  It is cached in CreateModerator.
        /// </summary>
        /// <returns>The created moderator; or <see langword="null"/> if none available.</returns>
        private IPropertyTypeModerator HeuristicCreateModerator()
        {
            // Button moderators take precedence; a control that neither is a button nor opts out
            // of the drop data item gets no moderator.
            if (ShouldCreateButtonControlPropertyModerator)
            {
                return new ContentControlPropertyTypeModerator(true);
            }
            else if (!ShouldDropDataItemOnDrop)
            {
                // Controls that do not drop a data item get a simple moderator with an empty name.
                return new SimpleControlPropertyTypeModerator(String.Empty);
            }
            return null;
        }

        /// <summary>
        /// To be whitebox libraries currently need to implement their own ptm. One day this will
        /// be improved to be the same code as the blackbox screens.
        /// </summary>
        protected virtual bool ShouldCreateButtonControlPropertyModerator
        {
            get { return false; }
        }

        /// <summary>
        /// Get whether the drop dataitem should be from the dropping of a this control on the block diagram.
        /// TRUE for most but change for limits, menus, etc..
        /// </summary>
        protected virtual bool ShouldDropDataItemOnDrop
        {
            get { return true; }
        }

        /// <summary>
        /// Return the control type of controlled object.
        /// </summary>
        /// <returns>The control's type.</returns>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            return ReflectedType;
        }

        #endregion
    }
}
