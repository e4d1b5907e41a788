using System;
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using System.Windows.Input;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.LabVIEW;
using System.Windows.Resources;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// The Viewmodel for the Array Grow adorner, which allow for the resizing of an <see cref="ArrayViewer"/>
    /// </summary>
    /// <remarks>
    /// Command binding
    ///     -see the <see cref="AddDimensionCommand"/> and <see cref="RemoveDimensionCommand"/> Viewmodel properties.
    /// </remarks>
    public class ArrayAdornerViewModel : ViewModelBase
    {
        ICommand _addDimension;
        ICommand _removeDimension;
        /// <summary>
        /// Held in a field so the rank subscription stays alive as long as this view model.
        /// </summary>
        WeakPropertyChangedListener _listener;
        ArrayViewerProxy _arrayModel;
        
        /// <summary>
        /// Construct an instance of <see cref="ArrayAdornerViewModel"/>
        /// </summary>
        /// <param name="model"></param>
        public ArrayAdornerViewModel(ArrayViewerProxy model)
            : base()
        {
            _arrayModel = model;
            // Only ArrayRank changes matter, because they decide whether removing a dimension is
            // allowed.
            _listener = new WeakPropertyChangedListener(_arrayModel, "ArrayRank", OnArrayModelPropertyChanged);
        }


        /// <summary>
        /// An ICommand you can bind your button's Command property to.
        /// </summary>
        public ICommand AddDimensionCommand
        {
            get
            {
                // Built on first access and reused, so every binding shares one command.
                return _addDimension ?? (_addDimension = new RelayCommand(_ => AddDimension()));

            }
        }

        /// <summary>
        /// An ICommand you can bind your button's Command property to.
        /// </summary>
        public ICommand RemoveDimensionCommand
        {
            get
            {
                return _removeDimension ?? (_removeDimension = new RelayCommand(_ => RemoveDimension(),
                    // the "CanExecute" function is requeried whenever the command manager suggests it,
                    // which is triggered when the array rank of the model changes.
                    _ => _arrayModel.NumDimensions > 1));
            }
        }

        private void OnArrayModelPropertyChanged(string propertyName)
        {
            // Makes bound commands re-run CanExecute, so the remove button follows the new rank.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Wrap the function to add a dimension in a transaction. Show a custom name.
        /// </summary>
        void AddDimension()
        {
            // The name labels the undo step; the read and the write happen inside one transaction
            // so they undo as one step.
            using (var transaction = _arrayModel.TransactionManager.BeginTransaction("Add Dimension", NationalInstruments.SourceModel.Modeling.TransactionPurpose.User))
            { 
                int count = _arrayModel.NumDimensions;
                _arrayModel.NumDimensions = count + 1;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Wrap the function to remove a dimension in a transaction. Show a custom name.
        /// </summary>
        void RemoveDimension()
        {
            using (var transaction = _arrayModel.TransactionManager.BeginTransaction("Remove Dimension", NationalInstruments.SourceModel.Modeling.TransactionPurpose.User))
            {
                int count = _arrayModel.NumDimensions;
                // Only reached while CanExecute allows it, so at least one dimension remains, e.g.
                // 2 becomes 1.
                _arrayModel.NumDimensions = count - 1;
                transaction.Commit();
            }
        }
    }
}
