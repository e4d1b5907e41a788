using System;
using System.Globalization;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Undo;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Handles keeping track of what Quanenia operations are being done and when to generate
    /// transactions for delete or insert operations.
    /// </summary>
    public class TextCodeUndoRedoManager
    {
        /// <summary>
        /// Both keys are matched against transaction descriptions with an ordinal comparison in
        /// LastUserTransactionIsTextChange, so the exact text, spelling included, is part of the
        /// contract. Changing it stops text edits from being recognised as the last user
        /// transaction.
        /// </summary>
        internal const string TextChangeTransactionKey = "TextCodeDocment begin text changes";
        internal const string TextPropertyChangeTransactionKey = "TextCodeContentDocument text change";
        private bool _mergingStackEntries = false;
        /// <summary>
        /// These flags are static, so an undo or redo started by one manager silences the
        /// StackChanged handling of every manager. That includes the managers of linked
        /// definitions, whose histories are undone directly in UndoRedoLinkedDefinition.
        /// </summary>
        private static bool _performingUndo;
        private static bool _performingRedo;

        private readonly ITextCodeLanguageProvider _textCodeLanguageProvider;
        private readonly ITextCodeElement _element;
        private Definition _definition;    // if element is part of a definition, this is he element's owner
        private IUndoableTextChange _textChangeBeforeMerge; // not reliable when called outside action event
        /// <summary>
        /// Static for the same reason. Copying the undo stack into a linked document raises that
        /// document's StackChanged, and its manager must return early instead of adding a
        /// transaction or propagating back.
        /// </summary>
        private static bool _blockRecursivePropagation;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeUndoRedoManager"/> class
        /// associated with the given <see cref="ITextCodeLanguageProvider"/>.
        /// Stacks entries are delegated by the given <see cref="TransactionManager"/> as
        /// required.
        /// </summary>
        /// <param name="textCodeLanguageProvider">
        /// The <see cref="ITextCodeLanguageProvider"/> from which to delegate undo/redo actions.
        /// </param>
        /// <param name="element"> The <see cref="ITextCodeElement"/> associated with undo/redo. </param>
        public TextCodeUndoRedoManager(
            ITextCodeLanguageProvider textCodeLanguageProvider,
            ITextCodeElement element)
        {
            // The cast below relies on this check. Only an ITextDocument exposes the Quanenia undo
            // history this manager drives.
            Verifier.VerifyArgumentIsOfType<ITextDocument>(
                textCodeLanguageProvider.TextCodeContent,
                "textCodeLanguageProvider.TextCodeContent");

            var doc = (ITextDocument)textCodeLanguageProvider.TextCodeContent;
            QuaneniaUndoHistory = doc.UndoHistory;
            _element = element;
            // The owning definition is looked up once, here. Propagation only happens when the
            // element sits directly in a RootDiagram whose owner is a MergeableDefinition; in
            // every other case _definition stays null.
            SetDefinitionWhichOwnsElement();
            _textCodeLanguageProvider = textCodeLanguageProvider;
            // The event handlers keep this manager reachable from the document's undo history.
            // RemoveListener must be called to detach it.
            AddListeners();
        }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <value>
        /// The transaction manager.
        /// </value>
        public ITransactionManager TransactionManager
        {
            get
            {
                return _textCodeLanguageProvider.TransactionManager;
            }
        }

        /// <summary>
        /// Gets the transaction recruiter.
        /// </summary>
        /// <value>
        /// The transaction recruiter.
        /// </value>
        public ITransactionRecruiter TransactionRecruiter
        {
            get
            {
                return _textCodeLanguageProvider.TransactionRecruiter;
            }
        }

        /// <summary>
        /// Gets or sets the undo history; the data backing the undo/redo capabilities.
        /// </summary>
        /// <value>
        /// The undo history.
        /// </value>
        public IUndoHistory QuaneniaUndoHistory { get; private set; }

        /// <summary>
        /// Gets or sets the undo stack; the stack in the undo history.
        /// </summary>
        /// <value>
        /// The undo stack.
        /// </value>
        protected IUndoableTextChangeStack UndoStack
        {
            get
            {
                return QuaneniaUndoHistory.UndoStack;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the last user transaction is that of changing text
        /// through the side-by-side text view.
        /// </summary>
        /// <value> <c>true</c> if the last user transaction is a text change; otherwise, <c>false</c>. </value>
        protected bool LastUserTransactionIsTextChange
        {
            get
            {
                return TransactionManager != null &&
                       TransactionManager.UndoStackLastUserTransaction != null &&
                       string.Equals(
                           TransactionManager.UndoStackLastUserTransaction.Description,
                           TextChangeTransactionKey,
                           StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the transaction manager is dirty.
        /// </summary>
        /// <value> <c>true</c> if the transaction manager is dirty or missing; otherwise, <c>false</c>. </value>
        protected bool TransactionManagerIsDirty
        {
            get
            {
                // A missing transaction manager counts as dirty. Merges are still cancelled in
                // that case, because LastUserTransactionIsTextChange is false without a manager.
                if (TransactionManager == null)
                {
                    return true;
                }
                return TransactionManager.IsDirty;
            }
        }

        private void AddListeners()
        {
            QuaneniaUndoHistory.UndoStack.StackChanged += OnQuaneniaUndoStackChanged;
            QuaneniaUndoHistory.AttemptingToMergeUndoStackTextChanges +=
                OnAttemptingToMergeUndoStackTextChanges;
        }

        internal void RemoveListener()
        {
            QuaneniaUndoHistory.UndoStack.StackChanged -= OnQuaneniaUndoStackChanged;
            QuaneniaUndoHistory.AttemptingToMergeUndoStackTextChanges -=
                OnAttemptingToMergeUndoStackTextChanges;
        }

        private void SetDefinitionWhichOwnsElement()
        {
            var rootDiagram = _element.Owner as RootDiagram;
            if (rootDiagram == null)
            {
                return;
            }
            _definition = rootDiagram.Owner as MergeableDefinition;
        }

        /// <summary>
        /// Gets the TextChange that has any changes contained in the last transaction.
        /// Note:  This is unreliable to be called outside the context of the
        /// OnStackChanged event.
        /// </summary>
        /// <returns>
        /// TextChange for the transaction that has changes contained in
        /// the last transaction or null if there wasn't one which can
        /// happen when merges happen.
        /// </returns>
        private IUndoableTextChange GetRelevantTextChange()
        {
            // A change captured during a merge takes priority and is consumed by this call. A
            // later call falls back to the top of the stack.
            var textChange = _textChangeBeforeMerge;
            _textChangeBeforeMerge = null;
            if (textChange != null)
            {
                return textChange;
            }

            if (UndoStack.Count > 0)
            {
                // Index 0 is the newest entry. CopyUndoStack reads from the highest index down and
                // pushes, which keeps the order.
                return UndoStack.GetTextChange(0);
            }

            return null;
        }

        private static void CopyUndoStack(
            IUndoableTextChangeStack source,
            IUndoableTextChangeStack destination)
        {
            // The destination is emptied first and then filled oldest to newest. The linked stack
            // ends up mirroring this one entry for entry.
            destination.Clear();
            for (var count = source.Count - 1; count >= 0; count--)
            {
                var textChange = source.GetTextChange(count);
                destination.Push(textChange);
            }
        }

        private void PropagateTextDiffsToLinkedDefinitions()
        {
            if (_definition == null)
            {
                return;
            }

            // Undo and redo reach linked definitions through UndoRedoLinkedDefinition. Replaying
            // their diffs here would apply them twice.
            if (_performingUndo || _performingRedo)
            {
                return;
            }

            var newestTextChange = GetRelevantTextChange();
            if (newestTextChange == null)
            {
                return;
            }

            // Gets the operations of the newly added change
            var operations = newestTextChange.Operations.ToArray();

            // For each linked definition
            foreach (var linkedDefinition in _definition.LinkedDefinitions)
            {
                // Find the corresponding definition (TextCodeMethodDefinition) with same parameter
                // information
                Content targetContent;
                if (linkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(
                        _element.Identifier,
                        out targetContent))
                {
                    var targetElement = targetContent as ITextCodeElement;
                    if (targetElement != null)
                    {
                        var targetDocument =
                            (ITextDocument)targetElement.TextCodeContent;

                        // Add the operation to corresponding definition (TextCodeMethodDefinition)
                        // undo stack
                        var linkedUndoStack = targetDocument.UndoHistory.UndoStack;
                        var options = new TextChangeOptions();
                        // Applying this change must not push onto the linked stack, because that
                        // stack is replaced wholesale by CopyUndoStack afterwards.
                        options.DoNotChangeUndoStack = true;
                        var textChange = targetDocument.CreateTextChange(
                            newestTextChange.Type,
                            options);
                        foreach (var newestOperation in operations)
                        {
                            // Offsets are replayed unchanged, so linked documents are assumed to
                            // hold identical text. Within one operation the deletion runs before
                            // the insertion at the same offset. For example, replacing "ab" with
                            // "x" at offset 4 deletes 2 characters at 4, then inserts "x" at 4.
                            if (newestOperation.HasDeletion && !newestTextChange.WasMerged)
                            {
                                WriteLine(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        LocalizationHelpers.NotLocalized(
                                            "...Delete LD >>{0}<< at {1} (Length: {2})]"),
                                        newestOperation.DeletedText,
                                        newestOperation.StartOffset,
                                        newestOperation.DeletionLength));
                                textChange.DeleteText(
                                    newestOperation.StartOffset,
                                    newestOperation.DeletionLength);
                            }

                            if (newestOperation.HasInsertion && !newestTextChange.WasMerged)
                            {
                                WriteLine(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        LocalizationHelpers.NotLocalized(
                                            "...Insert LD >>{0}<< at {1}]"),
                                        newestOperation.InsertedText,
                                        newestOperation.StartOffset));
                                textChange.InsertText(
                                    newestOperation.StartOffset,
                                    newestOperation.InsertedText);
                            }
                        }

                        WriteLine(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                LocalizationHelpers.NotLocalized("...- - - begin APPLY")));
                        textChange.Apply();
                        WriteLine(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                LocalizationHelpers.NotLocalized("...- - - end APPLY")));

                        // Copy this undoHistory to newly created undoHistory
                        CopyUndoStack(UndoStack, linkedUndoStack);
                        WritelineUndoStack(
                            LocalizationHelpers.NotLocalized("-- new linked undo stack --"),
                            linkedUndoStack);
                    }
                }
            }
        }

        /// <summary>
        /// propegates undos and redos through linked definitions
        /// </summary>
        /// <param name="isUndo"> boolean representing undo if true, redo if false </param>
        private void UndoRedoLinkedDefinition(bool isUndo)
        {
            if (_definition == null)
            {
                return;
            }

            foreach (var linkedDefinition in _definition.LinkedDefinitions)
            {
                Content targetContent;
                if (linkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(
                        _element.Identifier,
                        out targetContent))
                {
                    var targetElement = targetContent as ITextCodeElement;
                    if (targetElement != null)
                    {
                        var undoHistory = ((ITextDocument)targetElement.TextCodeContent).UndoHistory;

                        // The resulting stack changes in the linked documents are ignored by their
                        // managers, because the static _performingUndo or _performingRedo flag is
                        // already set.
                        if (isUndo)
                        {
                            undoHistory.Undo();
                        }
                        else
                        {
                            undoHistory.Redo();
                        }
                    }
                }
            }
        }

        private void WriteLine(string text)
        {
        }

        private void WritelineUndoStack(
            string title,
            IUndoableTextChangeStack undoStack)
        {
            WriteLine(title);
            WriteLine(
                string.Format(
                    CultureInfo.InvariantCulture,
                    LocalizationHelpers.NotLocalized("..{0}"),
                    undoStack.Count));
            for (var count = undoStack.Count - 1; count >= 0; count--)
            {
                var textChange = undoStack.GetTextChange(count);
                WriteLine(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        LocalizationHelpers.NotLocalized("....{0}"),
                        textChange.Description));
            }
            WriteLine(
                LocalizationHelpers.NotLocalized("- - - end undo stack - - -"));
        }

        private void OnQuaneniaUndoStackChanged(
            object sender,
            UndoableTextChangeStackChangedEventArgs e)
        {
            // Guards against re-entry while this handler, or a linked manager's handler, is still
            // running.
            if (_blockRecursivePropagation)
            {
                return;
            }

            _blockRecursivePropagation = true;
            try
            {

            // The stack grew. If a shrink just set up a merge, this growth completes that merge
            // and must not add a second transaction.
            if (UndoStack.Count > e.PreviousStackCount && !_performingRedo)
            {
                // There are changes in undo stack that are sognificant
                if (!_mergingStackEntries)
                {
                    // Add the transaction
                    AddTextCodeChangeTransaction();
                }
                _mergingStackEntries = false;
            }
            else if (UndoStack.Count < e.PreviousStackCount && !_performingUndo &&
                     LastUserTransactionIsTextChange)
            {
                // The undo is not from the diagram know we should set up for merge
                _mergingStackEntries = true;
            }
            else if (!_mergingStackEntries && !_performingRedo && !_performingUndo)
            {
                // Simple text change add transaction
                AddTextCodeChangeTransaction();
            }
            PropagateTextDiffsToLinkedDefinitions();
            }
            finally
            {
                _blockRecursivePropagation = false;
            }
        }

        private void OnAttemptingToMergeUndoStackTextChanges(
            object sender,
            AttemptingToMergeUndoStackTextChangesEventArgs e)
        {
            _textChangeBeforeMerge = null;
            // Merging is allowed only when the last user transaction is a text edit and there are
            // unsaved changes. Otherwise each edit stays a separate Quanenia entry paired with its
            // own transaction.
            if (!LastUserTransactionIsTextChange || !TransactionManagerIsDirty)
            {
                e.Cancel = true;
            }

            if (!e.Cancel)
            {
                _textChangeBeforeMerge = e.TextChange;
            }
        }

        private void AddTextCodeChangeTransaction()
        {
            // The transaction may be null here; the null-conditional commit below handles that
            // case.
            using (var transaction = TransactionManager?.BeginTransactionIfNecessary(
                TextChangeTransactionKey,
                TransactionPurpose.User))
            {
                // The enlisted item holds no text. Undo or redo of the program transaction is
                // forwarded as exactly one Quanenia undo or redo step, which is why entries may
                // only merge within one text-change transaction.
                TransactionRecruiter.EnlistNonPersistedEditorChange(
                    TextPropertyChangeTransactionKey,
                    false,
                    false,
                    (_, reason) =>
                    {
                        if (reason == TransactionItemCallbackReason.Undo)
                        {
                            // The flag is set before Undo so that the stack shrink it causes is
                            // not taken for a user edit or a merge. Linked definitions are then
                            // undone directly.
                            _performingUndo = true;
                            QuaneniaUndoHistory.Undo();
                            UndoRedoLinkedDefinition(true);
                            _performingUndo = false;
                        }
                        else if (reason == TransactionItemCallbackReason.Redo)
                        {
                            _performingRedo = true;
                            QuaneniaUndoHistory.Redo();
                            UndoRedoLinkedDefinition(false);
                            _performingRedo = false;
                        }
                    },
                    TransactionHints.Semantic);

                transaction?.Commit();
            }
        }
    }
}
