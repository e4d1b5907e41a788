using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Windows;

using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Restricted.CCode.Resources;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Manager for C Node expressions
    /// </summary>
    internal class CExpressionManager : UserSetting
    {
        /// <summary>
        /// Every debugger in this list holds a watch for each expression's id path.
        /// </summary>
        private readonly IList<CCodeDebugger> _debuggers = new List<CCodeDebugger>();
        /// <summary>
        /// Maps Id to expression. It is filled and emptied only through RegisterExpression and
        /// UnregisterExpression.
        /// </summary>
        private readonly Dictionary<int, CExpression> _expressions = new Dictionary<int, CExpression>();
        private OwnerComponentCollection _components;
        private const string ElementName = "CExpressionManager";
        private DocumentEditControl _activeEditor;
        private CCodeDebugger _activeDebugger;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Modeling.CNodeNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method to create <see cref="CExpressionManager"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Property Bag containing initialization parameters for the control</param>
        /// <returns><see cref="CExpressionManager"/> reated from the XML.</returns>
        [XmlParserFactoryMethod(ElementName, Modeling.CNodeNamespaceSchema.ParsableNamespaceName)]
        public static CExpressionManager Create(IElementCreateInfo elementCreateInfo)
        {
            var manager = new CExpressionManager();
            manager.Init(elementCreateInfo);
            return manager;
        }

        /// <summary>
        /// Creates a CExpressionManager.
        /// </summary>
        public CExpressionManager() : this(null) { }

        /// <summary>
        /// Creates a new CExpressionManager that parents the given project.
        /// </summary>
        /// <param name="project">Project which is parent of CExpressionManager.</param>
        public CExpressionManager(Project project) : base(project)
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Retrieves the existing CExpressionManager from the project, or creates and returns a new one if none already exists.
        /// </summary>
        /// <param name="element">The element from which the C expression manager will be found</param>
        /// <returns>The existing CExpressionManager, or a new one, if none already exists.</returns>
        public static CExpressionManager GetExpressionManager(Element element)
        {
            CExpressionManager expressionmanager = null;
            Project project = null;
            if (element != null)
            {
                project = Project.GetProject(element);
            }

            // A project is asked for an existing manager first. A new manager is created and
            // stored only when none exists. A null element gives a manager that has
            // no project and is not stored.
            if (project != null)
            {
                expressionmanager = project.GetUserSetting(ElementName) as CExpressionManager;
            }

            if (expressionmanager == null)
            {
                expressionmanager = new CExpressionManager(project);
                if (project != null)
                {
                    project.SetUserSetting(expressionmanager);
                }
            }
            return expressionmanager;
        }

        /// <summary>
        /// Sets an expression.
        /// </summary>
        /// <param name="text">The text for the expression.</param>
        /// <returns>The new expression.</returns>
        public CExpression SetExpression(string text)
        {
            // Fail for invalid expressions
            if (string.IsNullOrWhiteSpace(text))
                return null;

            // Blank text was already rejected above, so the constructor's exception is not reached
            // from here.
            CExpression expression = CExpression.CreateCExpression(text);
            AddExpression(expression);
            return expression;
        }

        /// <summary>
        /// Clears an expression.
        /// </summary>
        /// <param name="text">The text for the expression.</param>
        /// <returns>The number of expressions cleared.</returns>
        public int ClearExpression(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return 0;

            // A snapshot is taken before deleting, because each delete changes the component
            // collection that Expressions reads.
            List<CExpression> expressions = GetExpressionsWithText(text).ToList();
            int retVal = expressions.Count();
            expressions.ForEach((e) => DeleteExpression(e));
            return retVal;
        }

        /// <summary>
        /// Gets any expressions with the given expression text.
        /// </summary>
        public IEnumerable<CExpression> GetExpressionsWithText(string text)
        {
            // Matching ignores whitespace, so "a + b" and "a+b" match. Every match is returned,
            // not only the first.
            return Expressions.Where((exp) => ExpressionsAreEqual(text, exp.Text)).ToSafeEnumerable();
        }

        /// <summary>
        /// Adds a C Debugger to the C Node Expression Manager.
        /// The expression manager will monitor the debugger, adding
        /// and removing expressions if the debugger enters or leaves
        /// a broken state.
        /// </summary>
        /// <param name="debugger">Debugger string to add.</param>
        public void AddDebugger(CCodeDebugger debugger)
        {
            // Is this debugger already in our list?
            if (_debuggers.Contains(debugger))
                return;

            // Add watchs for this debugger
            foreach (var entry in Expressions)
                debugger.CreateWatchExpression(entry.ExpressionIdPath);

            // The debugger is added only after it has watches for the current expressions.
            // Expressions added later reach it through RegisterExpression.
            _debuggers.Add(debugger);
        }

        /// <summary>
        /// Removes a C Debugger from the C Node Expression Manager.
        /// </summary>
        /// <param name="debugger">Debugger string to remove.</param>
        public void RemoveDebugger(CCodeDebugger debugger)
        {
            // Is this debugger already in our list?
            if (!_debuggers.Contains(debugger))
                return;

            // Remove all expressions from this debugger
            foreach (var entry in Expressions)
                debugger.RemoveWatchExpression(entry.ExpressionIdPath);

            // Watches are removed before the debugger leaves the list, using the same id paths
            // that were used to create them.
            _debuggers.Remove(debugger);
        }

        /// <summary>
        /// Check if two expressions are equal.
        /// </summary>
        /// <param name="expression1">First Expression.</param>
        /// <param name="expression2">Second Expression.</param>
        /// <returns>True if the expressions pass comparison, else false. Null and
        /// empty string expressions will evaluate to the same value.</returns>
        public bool ExpressionsAreEqual(string expression1, string expression2)
        {
            // Whitespace is stripped only from non-empty strings. The comparison that follows is
            // ordinal and case-sensitive.
            if (!string.IsNullOrEmpty(expression1))
                expression1 = expression1.RemoveAllWhiteSpace();
            if (!string.IsNullOrEmpty(expression2))
                expression2 = expression2.RemoveAllWhiteSpace();

            // Can perform some extra checks, but this is a slow verification function for the most part
            // and provides checking mechanisms for a large amount of cases. So just do a quick comparison.
            return expression1 == expression2;

        }

        /// <summary>
        /// Adds a C Node expression.
        /// </summary>
        /// <param name="expression">Expression string to add.</param>
        public void AddExpression(CExpression expression)
        {
            Verifier.VerifyArgumentIsNotNull(expression, "expression");

            IActiveTransaction transaction = null;

            // A transaction is opened only when the manager asks for a new one. Otherwise the
            // change joins the caller's transaction, or runs without one when there is no
            // TransactionManager.
            if (TransactionManager != null && (TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed))
            {
                transaction = TransactionManager.BeginTransaction("Adding expression", TransactionPurpose.User);
            }

            // A using block on a null transaction is legal in C#; Dispose is then simply not
            // called.
            using (transaction)
            {
                AddComponent(expression);
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Deletes a C Node expression.
        /// </summary>
        /// <param name="expression">Expression string to remove.</param>
        /// <returns>True if the expression was found and removed, else False.</returns>
        public bool DeleteExpression(CExpression expression)
        {
            Verifier.VerifyArgumentIsNotNull(expression, "expression");

            IActiveTransaction transaction = null;

            if (TransactionManager != null && (TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed))
            {
                transaction = TransactionManager.BeginTransaction("Adding expression", TransactionPurpose.User);
            }

            using (transaction)
            {
                expression.Delete();
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            // This method is always called when we with to delete the expression, so just return true
            return true;
        }

        /// <summary>
        /// Gets the expressions.
        /// </summary>
        public IEnumerable<CExpression> Expressions
        {
            get
            {
                // Cast throws if the collection ever holds a component that is not a CExpression.
                return _components.Cast<CExpression>();
            }
        }

        /// <summary>
        /// Return the currently active debugger, or null if no debuggers are broken.
        /// </summary>
        public CCodeDebugger ActiveDebugger
        {
            get
            {
                return _activeDebugger;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }

        /// <inheritdoc />
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // The manager is left out of generated output when it has no components to generate.
            return !ComponentsForGenerate(options).Any();
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            CExpression expression = component as CExpression;

            // Register our expression
            if (expression != null)
                RegisterExpression(expression);
        }

        /// <inheritdoc />
        protected override void OnComponentRemoved(Element component)
        {
            base.OnComponentRemoved(component);
            CExpression expression = component as CExpression;

            // Unregister our expression
            if (expression != null)
                UnregisterExpression(expression);
        }

        private void RegisterExpression(CExpression expression)
        {
            // The indexer overwrites, so registering the same id twice replaces the entry instead
            // of throwing. This may also be the first read of Id, which assigns it.
            _expressions[expression.Id] = expression;

            // Register for debugging for the id path
            _debuggers.SafeForEach((d) =>
            {
                d.CreateWatchExpression(expression.ExpressionIdPath);
            });
        }

        private void UnregisterExpression(CExpression expression)
        {
            // Removal must use the same id path that was registered. For this reason
            // TryChangeExpressionText unregisters before it changes Text.
            _debuggers.SafeForEach((d) =>
            {
                d.RemoveWatchExpression(expression.ExpressionIdPath);
            });

            _expressions.Remove(expression.Id);
        }

        /// <summary>
        /// Gets the Expression object of the given ID.
        /// </summary>
        /// <param name="id">Expression ID to match.</param>
        public CExpression GetExpressionFromId(int id)
        {
            CExpression expression;
            // Returns null for an unknown id.
            _expressions.TryGetValue(id, out expression);
            return expression;
        }

        /// <summary>
        /// Try to change the value of the given expression.
        /// </summary>
        /// <param name="expression">The CExpression to change the value on.</param>
        /// <param name="value">The value to change the expression to.</param>
        public void TryChangeExpressionValue(CExpression expression, string value)
        {
            Log.Assert(2447248684, Host.CheckAccess(), "Need to be in host thread to change expression value.");

            CDebuggerSuspensions suspensions = Host.GetSharedExportedValue<CDebuggerSuspensions>();

            // Each failure path writes a message into Value instead of throwing, so the user sees
            // why the edit did not apply.
            if (suspensions == null)
            {
                expression.Value = CNodeStrings.ErrorEditExprValueMustBeSuspended;
                return;
            }

            // Only suspended C debuggers are candidates.
            List<CCodeDebugger> debuggers = suspensions.SuspendedDebuggers.OfType<CCodeDebugger>().ToList();

            if (debuggers.Count <= 0)
            {
                expression.Value = CNodeStrings.ErrorEditExprValueMustBeSuspendedInC;
                return;
            }

            CCodeDebugger debugger;

            // expression value setting should not need the active document to be focused to change
            // is there an executioncontext associated with the suspended debugger? if so let's enforce that
            // we need the document to be focused first
            // otherwise if there are multiple debuggers we need a focused document to select one
            Document doc = NationalInstruments.Shell.Document.GetActiveDocument(Host);
            // With an active document, the debugger must belong to that document's function, even
            // if only one debugger is suspended. Without an active document, a single suspended
            // debugger is used, and more than one is treated as ambiguous.
            if (doc != null)
            {
                IFunctionExecutionService feService = doc.Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();

                if (feService == null)
                {
                    expression.Value = CNodeStrings.ErrorEditExprValueActiveDocNoExecution;
                    return;
                }

                var editor = doc.ActiveEditControl as ICloneDocumentEditControl;

                // Editors that are not clone editors return without touching Value.
                if (editor == null)
                    return;

                int? unused;
                var executableFunction = editor.ClonePath.GetExecutableFromClonePath(feService.MasterExecutable, out unused);

                if (executableFunction == null)
                {
                    expression.Value = CNodeStrings.ErrorEditExprValueActiveDocNoExecution;
                    return;
                }

                debugger = (from t in doc.Envoy.QueryInheritedService<IDebugTarget>()
                            let d = t.GetDebuggerForFunction(executableFunction)
                            where d != null
                            select d).OfType<CCodeDebugger>().FirstOrDefault();

                if (debugger == null)
                {
                    expression.Value = CNodeStrings.ErrorEditExprValueActiveDocNoDebugger;
                    return;
                }
            }
            else if (debuggers.Count == 1)
            {
                debugger = debuggers.First();
            }
            else
            {
                expression.Value = CNodeStrings.ErrorEditExprValueNoActiveDocument;
                return;
            }

            // HEAP_STRING_MODE
            if (expression.StringAddress != 0)
            {
                // The new memory can be up to MaxValueLength characters wide, plus an extra zero at the end.
                byte[] byteArray = Encoding.Unicode.GetBytes(value);
                // Re-encodes the UTF-16 bytes into the system's default code page before they are
                // written.
                byte[] utf8Encodedbytes = Encoding.Convert(Encoding.Unicode, Encoding.Default, byteArray);

                // SPECIAL NOTE: The debugger actually does not write null-terminator by default.   
                // MSDN on ReadFile(): '.....lpNumberOfBytesRead receives zero only 
                // if an attempt is made to read at end-of-file or if uNumberOfBytesToRead is zero....'
                // So, if the user does not enter the string type as one byte per character, it will write
                // invalid chars or end-of-lines in the text of the control, hence the manual null-term.
                // In short, '00' at the end of the following string is not a typo!
                Log.Assert(3620002320, (expression.MaxValueLength > 0), "Invalid maximum value for C expression value.");
                // The limit counts bytes, not characters. "Hi" gives bytes 48 and 69, so
                // BitConverter yields "48-69". The dashes are stripped to "4869", and the
                // terminator makes "486900".
                var newMemory = BitConverter.ToString(utf8Encodedbytes, 0, Math.Min(utf8Encodedbytes.Length, expression.MaxValueLength));
                newMemory = newMemory.Replace("-", String.Empty);
                // Append the null terminator, and write the string
                debugger.SetMemory(expression.StringAddress, newMemory + "00");
            }
            else
            {
                // A null result is replaced by the generic failure text. Any result starting with
                // "ERROR:" leaves Value as it was.
                string results = debugger.TryChangeExpressionValue(expression.Text, value) ?? CNodeStrings.ErrorEditExprValueFailed;

                if (!results.StartsWith("ERROR:", StringComparison.Ordinal))
                    expression.Value = results;
            }
        }

        /// <summary>
        /// Try to change the expression text of the given CExpression.
        /// </summary>
        /// <param name="expression">The CExpression to change the text on.</param>
        /// <param name="text">The text to change the expression to.</param>
        public void TryChangeExpressionText(CExpression expression, string text)
        {
            Log.Assert(809511526, Host.CheckAccess(), "Need to be in host thread to change expression text.");

            // Order matters: the old id path is unregistered before Text changes, then the new
            // path is registered under the same Id. If the setter throws for blank text, the
            // expression stays unregistered and out of the id map.
            UnregisterExpression(expression);
            expression.Text = text;
            RegisterExpression(expression);
        }

        /// <summary>
        /// Get the Document debugging context from the given editor, if possible.
        /// </summary>
        /// <param name="editor">The editor to retrieve the debugging context.</param>
        /// <returns>The document debugging context from the given editor or null if not possible.</returns>
        private IDocumentDebuggingContext GetDocumentDebuggingContextFromEditor(DocumentEditControl editor)
        {
            if (editor == null || editor.Document == null)
                return null;

            // Only VIDocument instances are treated as having a debugging context; every other
            // document kind gives null.
            if (!(editor.Document is VIDocument))
                return null;

            return (IDocumentDebuggingContext)editor.Document;
        }

        /// <summary>
        /// Get the CCodeDebugger from the given editor, if possible.
        /// </summary>
        /// <param name="activeEditor">The editor to retrieve the CCode debugger from, or null if not possible.</param>
        /// <returns>The CCode debugger from the given editor, or null if not possible.</returns>
        private CCodeDebugger GetCCodeDebuggerFromEditor(DocumentEditControl activeEditor)
        {
            var editor = activeEditor as ICloneDocumentEditControl;
            if (editor == null)
                return null;

            IFunctionExecutionService feService = activeEditor.Document.Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();

            if (feService == null)
                return null;

            int? unused;
            var executableFunction = editor.ClonePath.GetExecutableFromClonePath(feService.MasterExecutable, out unused);
            // An executable that is not yet initialized is treated as having no debugger.
            if (executableFunction == null || !executableFunction.IsInitialized)
                return null;

            return (from t in activeEditor.Document.Envoy.QueryInheritedService<IDebugTarget>()
                                  let d = t.GetDebuggerForFunction(executableFunction)
                                  where d != null
                                  select d).OfType<CCodeDebugger>().FirstOrDefault();
        }

        private void OnCurrentDetailedExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> state)
        {
            // Update last execution completion state.
            if (EasySimpleExecutionStateEquality.ReportsSameExecutionState(state.NewExecutionState, state.OldExecutionState))
                return;

            // Check/set is broken.
            TryUpdateDebuggerAndWatchValuesAreReadOnly();
        }

        private void OnDebuggerDetailedExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> state)
        {
            // Only state changes from the current active debugger are handled.
            if (sender != _activeDebugger)
                return;

            // Update last execution completion state.
            if (EasySimpleExecutionStateEquality.ReportsSameExecutionState(state.NewExecutionState, state.OldExecutionState))
                return;

            // Values can be edited only while the active debugger is broken.
            TrySetWatchValuesAreReadOnly(_activeDebugger == null || !_activeDebugger.IsBroken);

            IDetailedExecutionState execState = state.NewExecutionState;

            // Once execution is idle or reserved but not running, the values are cleared.
            // StringAddress is reset too, so later edits stop writing memory.
            if (execState.IsIdle() || execState.IsReservedButNotRunning())
                TryClearExpressionValues();
        }

        private void TryUpdateDebuggerAndWatchValuesAreReadOnly()
        {
            // Off the host thread, the call is queued and runs later, so callers cannot rely on
            // the update having happened when this returns.
            if (!Host.CheckAccess())
            {
                Host.BeginInvoke(TryUpdateDebuggerAndWatchValuesAreReadOnly, "TryUpdateDebuggerAndWatchValuesAreReadOnly");
                return;
            }

            var debugger = GetCCodeDebuggerFromEditor(_activeEditor);

            UpdateActiveDebugger(debugger);
            TrySetWatchValuesAreReadOnly(debugger == null || !debugger.IsBroken);
        }

        private void TryClearExpressionValues()
        {
            if (!Host.CheckAccess())
            {
                Host.BeginInvoke(TryClearExpressionValues, "TryClearExpressionValues");
                return;
            }

            foreach (var expression in _expressions.Values)
            {
                expression.Value = String.Empty;
                // A zero address returns the expression to editing through the debugger.
                expression.StringAddress = 0;
            }
        }

        private void UpdateActiveDebugger(CCodeDebugger debugger)
        {
            // Returning early for the same debugger keeps the handler from being attached twice.
            if (debugger == _activeDebugger)
                return;

            // Remove old state change handling.
            if (_activeDebugger != null)
            {
                _activeDebugger.CurrentDetailedExecutionStateChanged -= OnDebuggerDetailedExecutionStateChanged;
                _activeDebugger = null;
            }

            // Add new state change handling.
            if (debugger != null)
            {
                _activeDebugger = debugger;
                _activeDebugger.CurrentDetailedExecutionStateChanged += OnDebuggerDetailedExecutionStateChanged;
            }
        }

        private void TrySetWatchValuesAreReadOnly(bool readOnly)
        {
            if (!Host.CheckAccess())
            {
                // The lambda captures readOnly, so the queued call applies the value requested at
                // this moment.
                Host.BeginInvoke(() => TrySetWatchValuesAreReadOnly(readOnly), "TrySetWatchValuesAreReadOnly");
                return;
            }

            // Only the concrete WatchExpressionsViewModel exposes ValuesAreReadOnly. Any other
            // implementation is left unchanged.
            var viewModel = Host.GetSharedExportedValue<IWatchExpressionsViewModel>() as WatchExpressionsViewModel;
            if (viewModel == null)
                return;

            viewModel.ValuesAreReadOnly = readOnly;
        }

        /// <summary>
        /// Method to notify that the active DocumentEditControl changed so we can update the Watch tool.
        /// </summary>
        /// <param name="activeEditor">The newly active editor, if any.</param>
        public void OnActiveEditorChanged(DocumentEditControl activeEditor)
        {
            // Unsubscribe for state change for the previous document's behavior.
            IDocumentDebuggingContext oldContext = GetDocumentDebuggingContextFromEditor(_activeEditor);
            IDocumentDebuggingContext newContext = GetDocumentDebuggingContextFromEditor(activeEditor);
            // Check if we are going to the same active document.
            if (newContext != oldContext)
            {
                // Perform usual state change attachment.
                if (oldContext != null)
                    oldContext.CurrentDetailedExecutionStateChanged -= OnCurrentDetailedExecutionStateChanged;
                _activeEditor = null;
                if (newContext != null)
                {
                    newContext.CurrentDetailedExecutionStateChanged += OnCurrentDetailedExecutionStateChanged;
                    _activeEditor = activeEditor;
                }
            }

            // Update the debugger.
            var debugger = GetCCodeDebuggerFromEditor(activeEditor);

            // The debugger is found from the new editor even when the context did not change.
            UpdateActiveDebugger(debugger);
            TrySetWatchValuesAreReadOnly(debugger == null || !debugger.IsBroken);
            // Values from the previous editor are cleared before a broken debugger is asked to
            // refresh its watches.
            TryClearExpressionValues();

            if (debugger != null && debugger.IsBroken)
                debugger.UpdateWatchExpressions();
        }
    }
}
