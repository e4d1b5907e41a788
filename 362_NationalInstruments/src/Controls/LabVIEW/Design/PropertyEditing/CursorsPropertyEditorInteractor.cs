using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Implements IAsyncTransactionCreator so that all edits made in the modal dialog fall into one
    /// asynchronous transaction that is committed or cancelled together.
    /// </summary>
    internal class CursorsPropertyEditorInteractor : IAsyncTransactionCreator
    {
        #region Private Fields

        private CursorsPropertyEditor _editor;
        private RadialGradientBrush _defaultFill;
        private Brush _defaultStroke;
        private ITransactionManager _manager;
        private EditCursorDialog _dialog;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorsPropertyEditorInteractor"/> class.
        /// </summary>
        /// <param name="editor">The editor.</param>
        public CursorsPropertyEditorInteractor(CursorsPropertyEditor editor)
        {
            _editor = editor;
            // Both default brushes are created once per interactor, so every cursor this
            // interactor adds shares the same brush instances.
            _defaultFill = new RadialGradientBrush();
            GradientStopCollection gradientStopCollection = new GradientStopCollection();
            var collectionGradient1 = new GradientStop();
            collectionGradient1.Color = Colors.Yellow;
            collectionGradient1.Offset = 0.0;

            var collectionGradient2 = new GradientStop();
            collectionGradient2.Color = Colors.DarkGray;
            collectionGradient2.Offset = 1.0;

            gradientStopCollection.Add(collectionGradient1);
            gradientStopCollection.Add(collectionGradient2);
            _defaultFill.GradientStops = gradientStopCollection;

            _defaultStroke = new SolidColorBrush(Colors.DarkGray);
        }

        /// <summary>
        /// Adds the cursor.
        /// </summary>
        public void AddCursor()
        {
            // Finds the lowest N from 1 for which "CursorN" is not already a label. For example,
            // with Cursor1, Cursor2 and Cursor4 present, the new cursor is named Cursor3. Each
            // candidate rescans the whole collection.
            int index = 1;
            string defaultCursorName = "Cursor";
            if (_editor.Cursors != null && _editor.Cursors.Count > 0)
            {
                bool OK = true;

                // Continually increment our index until we can find the next valid default name.
                while (OK)
                {
                    OK = false;
                    for (int i = 0; i < _editor.Cursors.Count; i++)
                    {
                        // Label is an object; object.Equals handles null labels and compares
                        // strings by value.
                        if (object.Equals(_editor.Cursors[i].Label, defaultCursorName + index))
                        {
                            OK = true;
                            break;
                        }
                    }

                    if (OK)
                    {
                        index++;
                    }
                }
            }

            Cursor cursor = new Cursor();
            cursor.SetValue(LayeredGraph.PositionProperty, GraphLayerPosition.Back);
            cursor.SnapToData = false;
            cursor.AllowablePlots = PlotsToSearch.All;
            cursor.TargetBrush = _defaultFill;
            cursor.CrosshairBrush = _defaultStroke;
            cursor.TargetSize = new Size(9.0, 9.0);
            cursor.Label = defaultCursorName + index;

            // A new collection is built instead of changing the existing one, so assigning it is a
            // new value and the Cursors change callback runs.
            CursorCollection newCursorCollection = new CursorCollection();
            newCursorCollection.AddRange(_editor.Cursors);
            newCursorCollection.Add(cursor);

            _editor.Cursors = newCursorCollection;
        }

        /// <summary>
        /// Launches the modal edit cursor dialog.
        /// </summary>
        /// <param name="cursorModel">The cursor model to edit.</param>
        public void LaunchDialog(XamlElement cursorModel)
        {
            // Nothing opens when there is no model or the model has no transaction manager.
            if (cursorModel != null && cursorModel.TransactionManager != null)
            {
                // The transaction opens before the dialog shows and stays open until
                // CursorsDialogCloseHandler ends it.
                cursorModel.TransactionManager.BeginAsyncTransaction(
                    "Change cursor properties", this);
                _dialog = new EditCursorDialog(cursorModel);

                _dialog.ShowModal(
                    _editor,
                    CursorsDialogCloseHandler,
                    null);
            }
        }

        /// <summary>
        /// Closes the modal dialog.
        /// </summary>
        /// <param name="cancel">if set to <c>true</c> [cancel].</param>
        public void CloseDialog(bool cancel)
        {
            if (_dialog != null)
            {
                _dialog.DialogOK = !cancel;
                _dialog.Close();
            }
        }

        /// <summary>
        /// Dialogs the close handler.
        /// </summary>
        /// <param name="who">Which window was closed.</param>
        /// <param name="userState">The user state.</param>
        private void CursorsDialogCloseHandler(BaseWindow who, object userState)
        {
            // DialogOK false cancels the transaction, discarding the dialog's edits; true commits
            // them.
            if (!_dialog.DialogOK)
            {
                CompleteTransaction(true);
            }
            else
            {
                CompleteTransaction(false);
            }
        }

        /// <summary>
        /// Deletes the cursor.
        /// </summary>
        /// <param name="cursor">The cursor to delete.</param>
        public void DeleteCursor(Cursor cursor)
        {
            CursorCollection cursors = new CursorCollection();
            // Copied into a new collection for the same change-notification reason as AddCursor.
            cursors.AddRange(_editor.Cursors);
            cursors.Remove(cursor);
            _editor.Cursors = cursors;
        }

        /// <summary>
        /// Completes the transaction.
        /// </summary>
        /// <param name="cancel">Whether the asynchronous transaction is cancelled.</param>
        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager manager = this.TransactionManager;

            // The transaction is only ended while this interactor still owns the active one, so a
            // repeated close does nothing.
            if (manager.ActiveTransactionOwner == this)
            {
                manager.EndAsyncTransaction(this, cancel);
            }
        }

        /// <summary>
        /// Tell the LabVIEW Core.Design code that we don't want to allow new transactions to start while the modal edit cursor dialog is active.
        /// </summary>
        /// <param name="newTransaction">The new transaction.</param>
        /// <returns>We don't want to transfer out newTransactions to this object.</returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            return TransactionTransferPolicy.None;
        }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <value>The transaction manager.</value>
        public ITransactionManager TransactionManager
        {
            get
            {
                // A manager set explicitly takes precedence. Otherwise the current graph's manager
                // is read on each get, and the result is null when no graph has been resolved.
                if (_manager != null)
                {
                    return _manager;
                }
                else if (_editor.GraphModel != null)
                {
                    return _editor.GraphModel.TransactionManager;
                }

                return null;
            }

            set
            {
                _manager = value;
            }
        }
    }
}
