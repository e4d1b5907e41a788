using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.FrontPanelRuntime;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Design;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling.Proxied;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.PropertyEditing;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.Core;
using NationalInstruments.Controls.Design.CodeGeneration;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using NationalInstruments.Common;
using System.Windows.Controls;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.Design.Editors;
using NationalInstruments.LabVIEW.Design.UI.Dialogs;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Temporary storage to hold column definition due to the complexity of DefinitionBase. Once
    /// the grid control has been converted to the latest version, this will fix itself.
    /// Width is the element we are interested in here. Once we get XamlPropertyTypeConverter
    /// working, this will go back into being grid length.
    /// </summary>
    public class ColumnDefinitionViewModel : XamlElementViewModel, IWeakEventListener
    {
        /// <summary>
        /// Cached copy of the model's rendered width. It is set in the constructor and refreshed
        /// only when InvalidateActualWidth is called, so it can lag behind layout until the
        /// collection invalidates it.
        /// </summary>
        private double _actualWidth;
        private ColumnDefintionViewModelCollection _owningCollection;

        private static readonly PropertyIdentifier _widthIdentifier = new PropertyIdentifier("Width");
        private static readonly PropertyIdentifier _minWidthIdentifier = new PropertyIdentifier("MinWidth");
        private static readonly PropertyIdentifier _maxWidthIdentifier = new PropertyIdentifier("MaxWidth");
        private static readonly PropertyIdentifier _actualWidthIdentifer = new PropertyIdentifier("ActualWidth");

        /// <summary>
        /// Constructor for the column definition model
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="element"></param>
        public ColumnDefinitionViewModel(ColumnDefintionViewModelCollection owner, XamlElement element)
            : base(element)
        {
            _owningCollection = owner;
            // Only ColumnDefinition elements are accepted. Any other reflected type fails with an
            // argument error before the width is read.
            Verifier.Verify(element, element.ReflectedType == typeof(ColumnDefinition), ExceptionGenerator.Argument, "element");
            ComputeActualWidth();
        }

        private ColumnDefintionViewModelCollection OwningCollection
        {
            get 
            {
                return _owningCollection;
            }
        }

        protected override void RegisterForModelChanges()
        {
            base.RegisterForModelChanges();
            // add weak listener
            PropertyChangedEventManager.AddListener(Model, this, string.Empty);
        }

        /// <summary>
        /// Width is actually width & unit
        /// </summary>
        public GridLength Width
        {
            get
            {
                return (GridLength)Model.GetValueProperty(_widthIdentifier);
            }

            set
            {
                // The column is not edited in place. It is removed and a new ColumnDefinition with
                // the new width and the current MinWidth and MaxWidth is inserted at the same
                // index. Both steps run in one transaction, so a single undo restores the old
                // column.
                if (Width != value)
                {
                    XamlElementViewModelCollection modelCollection = OwningCollection;
                    // The index must be taken before Remove. Inserting at it afterwards keeps the
                    // column order unchanged.
                    int currentIndex = OwningCollection.IndexOf(this);
                    using (IActiveTransaction tran = ((Element)Model).TransactionManager.BeginTransaction("editing grid length"))
                    {
                        modelCollection.Remove(this);
                        ColumnDefinition columnDefinition = new ColumnDefinition();
                        columnDefinition.MinWidth = MinWidth;
                        columnDefinition.MaxWidth = MaxWidth;
                        columnDefinition.Width= value;
                        modelCollection.Insert(currentIndex, columnDefinition);
                        tran.Commit();
                    }

                    // Selection is restored after the transaction closes, for the same deselection
                    // reason as in MinWidth.
                    modelCollection.Owner.SelectedIndex = currentIndex;
                }
            }
        }

        /// <summary>
        /// Width unit
        /// </summary>
        public GridUnitType WidthUnit
        {
            get
            {
                return Width.GridUnitType;
            }

            set
            {
                if (WidthUnit != value)
                {
                    // The numeric part is kept and only the unit changes. For example, 2 Star
                    // becomes 2 Pixel.
                    GridLength width = new GridLength(WidthValue, value);
                    Width = width;
                }
            }
        }

        /// <summary>
        /// Width itself
        /// </summary>
        public double WidthValue
        {
            get
            {
                return Width.Value;
            }

            set
            {
                if (WidthValue != value)
                {
                    // The unit is kept and only the number changes. For example, 2 Star set to 3
                    // becomes 3 Star.
                    GridLength width = new GridLength(value, WidthUnit);
                    // Goes through the Width setter, so this also replaces the column and
                    // reselects it.
                    Width = width;
                }
            }
        }

        /// <summary>
        /// Width of the column in rendering units
        /// </summary>
        public double ActualWidth
        {
            get
            {
                return _actualWidth;
            }
        }

        private void ComputeActualWidth()
        {
            _actualWidth = (double)Model.GetValueProperty(_actualWidthIdentifer);
            // Positive infinity is reported as 0. Every other value, including NaN, passes through
            // unchanged.
            if (double.IsPositiveInfinity(_actualWidth))
            {
                _actualWidth = 0;
            }
        }

        public void InvalidateActualWidth()
        {
            // recompute, notify UI
            ComputeActualWidth();
            // ActualWidth is not among the model changes forwarded in ReceiveWeakEvent. This call
            // is the only way the UI learns of a new value.
            RaisePropertyChanged("ActualWidth");
        }

        /// <summary>
        /// Min width. Definiiton base is not a framework element
        /// so it doesn't appear that we can't bind to it, but we still need
        /// this functionality
        /// </summary>
        public double MinWidth
        {
            get
            {
                return (double)Model.GetValueProperty(_minWidthIdentifier);
            }

            set
            {
                // Same replace-and-reinsert pattern as Width. Keep the three setters in step if
                // the copied properties change.
                if (MinWidth != value)
                {
                    XamlElementViewModelCollection modelCollection = OwningCollection;
                    int currentIndex = OwningCollection.IndexOf(this);
                    using (IActiveTransaction tran = ((Element)Model).TransactionManager.BeginTransaction("editing grid length"))
                    {
                        modelCollection.Remove(this);
                        ColumnDefinition columnDefinition = new ColumnDefinition();
                        columnDefinition.MinWidth = value;
                        columnDefinition.MaxWidth = MaxWidth;
                        columnDefinition.Width = Width;
                        modelCollection.Insert(currentIndex, columnDefinition);
                        tran.Commit();
                    }

                    // set back to the same index because
                    // the collection editor deselects us
                    modelCollection.Owner.SelectedIndex = currentIndex;
                }
            }
        }

        /// <summary>
        /// Max width
        /// </summary>
        public double MaxWidth
        {
            get
            {
                return (double)Model.GetValueProperty(_maxWidthIdentifier);
            }

            set
            {
                if (MaxWidth != value)
                {
                    XamlElementViewModelCollection modelCollection = OwningCollection;
                    int currentIndex = OwningCollection.IndexOf(this);
                    using (IActiveTransaction tran = ((Element)Model).TransactionManager.BeginTransaction("editing grid length"))
                    {
                        modelCollection.Remove(this);
                        ColumnDefinition columnDefinition = new ColumnDefinition();
                        columnDefinition.MinWidth = MinWidth;
                        columnDefinition.MaxWidth = value;
                        columnDefinition.Width = Width;

                        modelCollection.Insert(currentIndex, columnDefinition);
                        tran.Commit();
                    }

                    // set back to the same index because
                    // the collection editor deselects us
                    modelCollection.Owner.SelectedIndex = currentIndex;
                }
            }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change notifications are handled. Returning false for any other
            // manager reports the event as not handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
                switch (args.PropertyName)
                {
                    // WidthUnit and WidthValue are derived from Width, so a Width change must
                    // refresh all three bindings.
                    case "Width":
                        RaisePropertyChanged("Width");
                        RaisePropertyChanged("WidthUnit");
                        RaisePropertyChanged("WidthValue");
                        break;
                    case "MaxWidth":
                    case "MinWidth":
                        RaisePropertyChanged(args.PropertyName);
                        break;
                }

                // Returns true even for property names that are ignored here, because the event
                // type was still handled.
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Container class for the column definitions
    /// </summary>
    public class ColumnDefintionViewModelCollection: XamlElementViewModelCollection
    {
        /// <summary>
        /// Holds every view model created by this collection so InvalidateActualWidths can reach
        /// each of them. Entries are dropped in OnViewModelRemoved.
        /// </summary>
        private readonly List<ColumnDefinitionViewModel> _activeViews = new List<ColumnDefinitionViewModel>();

        private static readonly PropertyIdentifier _widthIdentifier = new PropertyIdentifier("Width");
        private static readonly PropertyIdentifier _minWidthIdentifier = new PropertyIdentifier("MinWidth");
        private static readonly PropertyIdentifier _maxWidthIdentifier = new PropertyIdentifier("MaxWidth");

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="model"></param>
        public ColumnDefintionViewModelCollection(CollectionPropertyViewModel owner, ListModelElement model)
            :base(owner)
        {
            // will auto rebuild the enum
            Source = model;
        }

        /// <summary>
        /// Create a view model from the model
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override XamlElementViewModel CreateViewModel(XamlElement element)
        {
            ColumnDefinitionViewModel retVal = new ColumnDefinitionViewModel(this, element);

            // monitoring for invalidation of cached actual widths, part of the contract
            _activeViews.Add(retVal);

            return retVal;
        }

        /// <summary>
        /// Force invalidation of all of our rendering cached properties
        /// </summary>
        public void InvalidateActualWidths()
        {
            foreach (ColumnDefinitionViewModel model in _activeViews)
            {
                model.InvalidateActualWidth();
            }
        }

        /// <summary>
        /// Build a model proxy element (And hold a real element
        /// in the host) for the given element
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override XamlElement BuildModelForItem(object item)
        {
            // Items that are not ColumnDefinition fail this cast.
            ColumnDefinition columnDefinition = (ColumnDefinition)item;
            // The factory comes from the host's composition container. GetExportedValue throws
            // unless exactly one XamlElementFactory export exists.
            XamlElementFactory factory = ((XamlElement)Source).Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            XamlElement retVal = factory.FromType(typeof(ColumnDefinition));
            // Only Width, MinWidth and MaxWidth are carried over to the new model element. These
            // are the same three values the view model setters preserve.
            retVal.SetValueProperty(_widthIdentifier, columnDefinition.Width);
            retVal.SetValueProperty(_minWidthIdentifier, columnDefinition.MinWidth);
            retVal.SetValueProperty(_maxWidthIdentifier, columnDefinition.MaxWidth);

            return retVal;
        }

        protected override void OnViewModelRemoved(XamlElementViewModel model)
        {
            base.OnViewModelRemoved(model);
            // Without this removal, replaced columns would stay in the list. They would keep being
            // invalidated and would never be released.
            _activeViews.Remove((ColumnDefinitionViewModel)model);
        }
    }
}
