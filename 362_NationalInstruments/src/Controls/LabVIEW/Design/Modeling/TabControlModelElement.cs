using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Software;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Represents a model element for a TabControl.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.LVTabControl")]
    public class TabControlModelElement : FrontPanelModelElement,
        IProvidePropertyBindingBehavior
    {
        #region Fields
        private IPropertyTypeModerator _cachedModerator;
        /// <summary>
        /// Shared by NextTabName and Add, so the uniqueness check and the new tab's header use the
        /// same property.
        /// </summary>
        private static PropertyIdentifier _headerID = new PropertyIdentifier("Header");
        private static readonly PropertyIdentifier _relativeClipRectId =
            new PropertyIdentifier("ToRect", typeof(RelativeRectangleClip));
        #endregion

        #region Construction

        /// <summary>
        /// Default constructor for the TabControlModelElement.
        /// </summary>
        public TabControlModelElement()
        {
        }
        #endregion

        #region Private
        /// <summary>
        /// Gets the next valid tab item name.
        /// </summary>
        /// <returns>Returns the next valid tab item name.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            Justification = "Default & erroring behavior fine")]
        private string NextTabName()
        {
            // Finds the lowest n for which no child has the header "TabItem" followed by n. For
            // example, headers TabItem0 and TabItem2 give TabItem1. Each increment rescans every
            // child. A header that is not a string reads as null and never matches.
            int newIndex = 0;
            string name = "TabItem";
            bool bMatchFound = true;
            while (bMatchFound)
            {
                bMatchFound = false;
                for (int n = 0; n < Children.Count; n++)
                {
                    // The cast assumes every child is a XamlElement.
                    var currName =
                        ((XamlElement)Children[n]).GetValueProperty(_headerID) as string;
                    if (currName == name + newIndex)
                    {
                        bMatchFound = true;
                        break;
                    }
                }
                if (bMatchFound)
                    newIndex++;
            }
            return name + newIndex;
        }
        #endregion

        /// <summary>
        /// Added tab item at a index of selected tab item.
        /// </summary>
        /// <param name="selItemIndex">Index of the selected tab item.</param>
        /// <returns>True, indicates that tab item
        /// is successfully added. </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Complex code shared with the 2009 libraries.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            Justification = "Default & erroring behavior fine")]
        public bool Add(int selItemIndex)
        {
            // These style values are read from the control before the transaction, so the new tab
            // matches the control's current look.
            var backgroundValue = GetValueProperty(PropertyIdentifier.Background);
            var headerForegroundValue = GetValueProperty(new PropertyIdentifier("HeaderForeground"));
            // The control's own BorderThickness is reused for the new tab.
            var headerBorderThicknessValue = GetValueProperty(new PropertyIdentifier("BorderThickness"));
            var unselectedBrushValue = GetValueProperty(new PropertyIdentifier("UnselectedBrush"));
            var xamlElementFactory =
                Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            // Every edit goes into one transaction, so the tab, the selection change and the clip
            // canvas commit together.
            using (var tn = TransactionManager.BeginTransaction("Add tab to tab control",
                TransactionPurpose.SceneLevel))
            {
                var tabItem = xamlElementFactory.FromType(typeof(LVTabItem));
                // The name is computed before the insert, so the new tab never collides with
                // itself.
                var tabItemName = NextTabName();
                tabItem.SetValueProperty(_headerID,  tabItemName, true);
                tabItem.SetValueProperty(PropertyIdentifier.Background, backgroundValue);
                tabItem.SetValueProperty(new PropertyIdentifier("HeaderForeground"), headerForegroundValue);
                tabItem.SetValueProperty(new PropertyIdentifier("BorderThickness"), headerBorderThicknessValue);
                tabItem.SetValueProperty(new PropertyIdentifier("UnselectedBrush"), unselectedBrushValue);
                // The new tab goes right after the selected one and becomes selected. For example,
                // with selItemIndex 2 the new tab lands at index 3 and SelectedIndex becomes 3.
                Children.Insert(selItemIndex + 1, tabItem);
                SetValueProperty(new PropertyIdentifier("SelectedIndex"), selItemIndex + 1);

                //Add a clip element to the canvas which is the tab item
                var clipElement = xamlElementFactory.FromType(typeof(System.Windows.Controls.Canvas));
                // Transparent, so the canvas paints no fill of its own.
                clipElement.SetValueProperty(PropertyIdentifier.Background, Brushes.Transparent);
                clipElement.SetValueProperty(_relativeClipRectId, new Rect(0, 0, 1, 1));
                // The canvas is added as a child and also set as the tab item's Content.
                tabItem.Children.Add(clipElement);
                tabItem.SetValueProperty(new PropertyIdentifier("Content"), clipElement, true);
                
                tn.Commit();
            }

            // Always true. A failure inside shows up as an exception, never as false.
            return true;
        }


        /// <summary>
        /// Move tab item at the selected index one position up in the tabitem collection .
        /// </summary>
        /// <param name="selItemIndex">Index of the selected tab item. </param>
        /// <returns>True, indicates that tab item is successfully moved. </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Complex code shared with the 2009 libraries.")]
        public bool MoveUp(int selItemIndex)
        {
            bool movedSuccess = false;
            // Index 0 cannot move up. With 4 tabs, the valid indexes are 1 to 3. Anything else
            // returns false without opening a transaction.
            if (selItemIndex > 0 && selItemIndex < Children.Count)
            {
                using (var tn = TransactionManager.BeginTransaction
                    ("Move tabitem item up", TransactionPurpose.SceneLevel))
                {
                    // The item is held before removal so it can be reinserted one slot earlier
                    // inside the same transaction.
                    var selItem = Children[selItemIndex];

                    //remove the tabitem at node index
                    Children.RemoveAt(selItemIndex);

                    Children.Insert(selItemIndex - 1, selItem);

                    tn.Commit();
                    movedSuccess = true;
                }
            }
            return movedSuccess;
        }

        /// <summary>
        /// Move tab item at the selected index one position down in the tabitem collection .
        /// </summary>
        /// <param name="selItemIndex">Index of the selected tab item.</param>
        /// <returns>True, indicates the tab item is successfully moved. </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Complex code shared with the 2009 libraries.")]
        public bool MoveDown(int selItemIndex)
        {
            bool movedSuccess = false;
            // The last tab cannot move down. With 4 tabs, the valid indexes are 0 to 2.
            if (selItemIndex >= 0 && selItemIndex <= Children.Count - 2)
            {
                using (var tn = TransactionManager.BeginTransaction
                    ("Move tabitem item down", TransactionPurpose.SceneLevel))
                {
                    var selItem = Children[selItemIndex];

                    //remove the tabitem at node index
                    Children.RemoveAt(selItemIndex);

                    Children.Insert(selItemIndex + 1, selItem);

                    tn.Commit();
                }
                movedSuccess = true;
            }
            return movedSuccess;
        }

        /// <summary>
        /// Remove the tab item at seleted item index.
        /// </summary>
        /// <param name="selItemIndex">Index of the selected tab item. </param>
        /// <returns>True, Indicates that tab item is successfully removed. </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Complex code shared with the 2009 libraries.")]
        public bool Remove(int selItemIndex)
        {
            bool success = false;
            int numItemsInCollection = Children.Count;
            // The only remaining tab is never removed, so this method always leaves at least one
            // tab.
            if (numItemsInCollection > 1 && selItemIndex >= 0 &&
                selItemIndex < numItemsInCollection)
            {
                using (var tn = TransactionManager.BeginTransaction("Remove item",
                    TransactionPurpose.SceneLevel))
                {
                    //remove the tabitem at node index
                    var tabItemToRemove = Children[selItemIndex];
                    tabItemToRemove.Delete();
                   
                    tn.Commit();
                }
                success = true;
            }       
            return success;
        }

        #region FrontPanelModelElement Overrides
        /// <summary>
        /// Handles special setting of some properties when in SMO mode.
        /// </summary>
        /// <param name="propIdent">Property to set.</param>
        /// <param name="value">Value to set the property to.</param>
        /// <param name="useTransactions">A value indicating whether to use transactions for the set operation.</param>
        public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
        {
            // A pure model stores the value on the control only.
            if (IsPureModel)
                base.SetValueProperty(propIdent, value, useTransactions);
            else
            {
                // Each listed style property is pushed to every existing tab before the control
                // itself. For example, changing FontSize updates every tab to the new size.
                if (propIdent.Name == "Background" || propIdent.Name == "HeaderForeground" || propIdent.Name == "FontFamily" || propIdent.Name == "FontSize" || propIdent.Name == "FontStretch" || propIdent.Name == "UnselectedBrush" || propIdent.Name == "BorderBrush")
                {
                    for (int i = 0; i < Children.Count; i++)
                    {
                        // The cast assumes every child is a XamlElement.
                        XamlElement tabItem = (XamlElement)Children[i];
                        tabItem.SetValueProperty(propIdent, value, useTransactions);
                    }
                }
                base.SetValueProperty(propIdent, value, useTransactions);
            }
        }

        /// <summary>
        /// A value indicating whether to show the default
        /// binding editor.
        /// </summary>
        public override bool ShowDefaultBindingEditor
        {
            get
            {
                // Always false, so the default binding editor is never shown for tab controls.
                return false;
            }
        }

        #endregion

        #region IProvidePropertyBindingBehavior implementation

        /// <summary>
        /// Creates a property type moderator that restricts the data types and
        /// entanglements that the designer can assign to this model element
        /// in VIs.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification = "IDataType is the internal representation of the types")]
        public IPropertyTypeModerator CreateModerator()
        {
            // Created on first request, then reused for the lifetime of this control.
            return _cachedModerator ??
                   (_cachedModerator = new SelectorPropertyTypeModerator());
        }
        #endregion

        #region ISupportsControlInCategory Implementation

        /// <summary>
        /// Gets the control type in category based on the incoming property type.
        /// For the TabControlModelElement, the reflected type and type in category
        /// is always the reflected type.
        /// </summary>
        /// <param name="propertyName">instanceName that invoked this, ignored</param>
        /// <param name="propertyType">propertyName that invoked this, ignored</param>
        /// <returns>ReflectedType</returns>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // Both arguments are ignored, because the category type never varies with the
            // property.
            return ReflectedType;
        }
        #endregion
    }
}
