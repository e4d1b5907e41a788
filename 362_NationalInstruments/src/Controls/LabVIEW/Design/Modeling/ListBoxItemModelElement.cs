/*
 * Designer model element for a list box item that defers most of its behavior to its parent list
 * box. Reparenting style, position updates, placement, bounds-change and drag-over adorners, and
 * text editing all go to the parent. The item can't be selected or resized, can't be given
 * children, and sets a minimum height when it is initialized. Removing children removes the
 * content and then the item, and finishing a text edit with empty content deletes the item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportXamlElement(@"System.Windows.Controls.ListBoxItem")]
    public class ListBoxItemModelElement : ContentControlModelElement, IDesignerParentAdornerProvider
    {
        #region Model Initialization

        public ListBoxItemModelElement() 
            : base()
        {
        }

        protected override void FinishInitializing()
        {
            base.FinishInitializing();
            // Each item gets its minimum height from ListBoxItemDefaultSize.Height once base
            // initialization has run.
            SetValueProperty(PropertyIdentifier.MinHeight, ListBoxItemDefaultSize.Height);
        }
        #endregion

        #region EditPresenter

        protected override bool RequiresEditTimePresenter(Type type)
        {
            return false;
        }

        #endregion
        #region Framework Capabilities

        public override bool Selectable
        {
            get
            {
                return false;
            }
        }

        public override bool Resizable
        {
            get
            {
                return false;
            }
        }

        protected ListBoxModelElement ListBoxModel
        {
            // Null when the parent is not a ListBoxModelElement; the delegating members below rely
            // on the parent being one.
            get { return Parent as ListBoxModelElement; }
        }

        public override ReparentingStyle ReparentingStyle
        {
            get { return ListBoxModel.ReparentingStyle; }
        }

        #endregion

        #region Reparenting

        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return false;
        }

        public override void RemoveChildren(IEnumerable<ReparentingInformation> info)
        {
            // Removing any child deletes the item itself: the content is removed first, and then
            // the item leaves its parent.
            Content.Remove();
            Remove();
        }

        public override void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            ListBoxModel.UpdatePositions(infos);
        }

        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            ListBoxModel.FinishPlacement(infos);
        }

        #endregion

        #region Text Editing

        public override FrameworkElement EditText(FrameworkElement source, TextEditorNavigation navigate)
        {
            ITextEditable parentItem = Parent as ITextEditable;
            // Editing is handed to the parent's ITextEditable with the same source and navigation.
            return parentItem.EditText(source, navigate);
        }

        public override void FinishEdit(FrameworkElement source)
        {
            // Content that is null, empty or not a string makes the item remove itself.
            if (String.IsNullOrEmpty(GetValueProperty(PropertyIdentifier.Content) as string))
            {
                Remove();
            }
        }

        #endregion

        #region IDesignerParentAdornerProvider Implementation

        public bool ShowHighlightRect
        {
            get
            {
                return false;
            }
        }

        public IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
        {
            return ListBoxModel.GetBoundsChangeAdorners(infos);
        }

        public IEnumerable<Adorner> GetDragOverAdorners(IEnumerable<ReparentingInformation> infos)
        {
            return ListBoxModel.GetDragOverAdorners(infos);
        }

        #endregion

        /// <summary>
        /// Fixed at false here; subclasses can override it.
        /// </summary>
        protected virtual bool ShouldDropDataItemOnDrop
        {
            get { return false; }
        }
    }
}
