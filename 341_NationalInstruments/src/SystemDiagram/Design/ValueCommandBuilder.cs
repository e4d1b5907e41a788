/*
 * Builds shell commands that read a value from the selected system-model content into a command
 * parameter and write an edited value back. Each configuration call stores a delegate in a field
 * and returns the derived builder for chaining. CreateCanExecuteHandler and CreateExecuteHandler
 * copy those fields into closures. On each state query, the can-execute closure runs the parameter
 * update actions, reads the value through the primary and fallback selectors, refreshes the
 * parameter and then combines every can-execute selector. Execute converts the parameter's value
 * to TValue and runs the setter and post-set action asynchronously. During that run a token sits
 * on the parameter, and the query path checks it so it does not overwrite the parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Builder of <see cref="NationalInstruments.Controls.Shell.ShellSelectionRelayCommand"/> that are specialized
    /// for testing and modifying a model item's value as a first-class value.
    /// </summary>
    /// <typeparam name="TValue">The type of value to query from/assign to.</typeparam>
    /// <typeparam name="TDerived">The type of the derived builder (C.R.T.P.).</typeparam>
    public abstract class ValueCommandBuilder<TValue, TDerived> : SystemDesignCommandBuilder<TDerived>
      where TDerived : ValueCommandBuilder<TValue, TDerived>
    {
        /// <summary>
        /// Adds an action that updates the command parameter from the selected content whenever the command state is queried.
        /// </summary>
        protected TDerived WithParameterUpdateAction(Action<ISystemModelContent, ICommandParameter> action)
        {
            // Actions run in the order added, on every state query, before the value is read.
            _parameterUpdateActions.Add(action);
            return AsDerived();
        }

        public TDerived WithDefaultValue(TValue defaultValue)
        {
            // Once set, the default is also written into a ValueCommandParameter when no value is
            // found. Without it, the parameter is left untouched in that case.
            _defaultValue = defaultValue;
            _defaultValueSpecified = true;
            return AsDerived();
        }

        public TDerived WithReadOnlySymbol(DynamicPropertySymbol<TValue> symbol)
        {
            return WithReadOnlySymbol(symbol, x => (true, x));
        }

        public TDerived WithReadOnlySymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, TValue> converter)
        {
            return WithReadOnlySymbol(symbol, v => (true, converter(v)));
        }

        public TDerived WithReadOnlySymbol<T>(DynamicPropertySymbol<T> symbol, IReadOnlyDictionary<T, TValue> mapping)
        {
            // A symbol value absent from the mapping reports not found, so fallbacks or the
            // default apply. With mapping {1→"A"}, a symbol value of 2 yields (false, default).
            return WithReadOnlySymbol(symbol, v => (mapping.TryGetValue(v, out var x), x));
        }

        public TDerived WithReadOnlySymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, (bool valueFound, TValue value)> converter)
        {
            // Replaces any earlier getter, so the last configuration call wins. Content that lacks
            // the symbol reports not found.
            _contentValueSelector = c =>
            {
                return c.TryGetValue(symbol, out T value)
                    ? converter.Invoke(value)
                    : (false, default);
            };
            
            // The read-only updater only logs an internal error and writes nothing.
            _contentValueUpdaterAsync = (c,v,s) =>
            {
                Log.ReportErrorInternal(0, $"The Execute method was called on a command created using a {typeof(TDerived).Name}.WithReadOnlySymbol({symbol.Name}). Consider using WithReadWriteSymbol or WithCustomSetValue instead.");
                return Task.CompletedTask;
            };

            // Read-only commands default to staying enabled during deployment operations, unless
            // AsDisabledWhenOperationInProgress has made an explicit choice.
            SetDefaultDisableWhenOperationInProgress(false);
            return AsDerived();
        }

        public TDerived WithReadWriteSymbol(DynamicPropertySymbol<TValue> symbol)
        {
            return WithReadWriteSymbol(symbol, v => (true, v), v => (true, v));
        }

        public TDerived WithReadWriteSymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, TValue> symbolToValue, Func<TValue, T> valueToSymbol)
        {
            return WithReadWriteSymbol(symbol, v => (true, symbolToValue(v)), v => (true, valueToSymbol(v)));
        }

        public TDerived WithReadWriteSymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, (bool symbolValid, TValue value)> symbolToValue, Func<TValue, (bool valueValid, T symbolValue)> valueToSymbol)
        {
            // When valueToSymbol reports invalid, nothing is written, but SetValueAsync still runs
            // the post-set action afterwards.
            return WithReadWriteSymbol(symbol, symbolToValue, async (c, s, v, e) => {
                var (valueValid, symbolValue) = valueToSymbol(v);
                if (valueValid)
                {
                    await SystemDiagramCommandHelpers.SetValueOnContentAsync(c, s, symbolValue, e);
                }
            });
        }

        public TDerived WithReadWriteSymbol(DynamicPropertySymbol<TValue> symbol, Func<ISystemModelContent, DynamicPropertySymbol<TValue>, TValue, DocumentEditSite, Task> setter)
        {
            return WithReadWriteSymbol(symbol, v => (true, v), setter);
        }

        public TDerived WithReadWriteSymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, TValue> symbolToValue, Func<ISystemModelContent, DynamicPropertySymbol<T>, TValue, DocumentEditSite, Task> setter)
        {
            return WithReadWriteSymbol(symbol, v => (true, symbolToValue(v)), setter);
        }

        public TDerived WithReadWriteSymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, (bool symbolValid, TValue value)> symbolToValue, Func<ISystemModelContent, DynamicPropertySymbol<T>, TValue, DocumentEditSite, Task> setter)
        {
            // Sets both the getter and the setter, replacing any earlier ones.
            _contentValueSelector = c =>
            {
                return c.TryGetValue(symbol, out T value)
                    ? symbolToValue(value)
                    : (false, default);
            };

            // Captures the symbol so the four-argument setter fits the (content, value, site)
            // updater shape.
            _contentValueUpdaterAsync = (c, v, s) => setter(c, symbol, v, s);

            // Writable commands default to being disabled while a deployment operation is in
            // progress.
            SetDefaultDisableWhenOperationInProgress(true);
            return AsDerived();
        }

        public TDerived WithCustomGetValue(Func<ISystemModelContent, TValue> getValue)
        {
            // Always reports found. Fallbacks are still tried if the validator rejects this value.
            _contentValueSelector = c => (true, getValue(c));
            return AsDerived();
        }

        public TDerived WithCustomGetValue(Func<ISystemModelContent, (bool valueFound, TValue value)> getValue)
        {
            // Changes only the getter. The setter and the operation-in-progress default are
            // untouched.
            _contentValueSelector = getValue;
            return AsDerived();
        }

        public TDerived WithCustomSetValue(Action<ISystemModelContent, TValue> setValue)
        {
            return WithCustomSetValue((c, v, _) => {
                setValue(c, v);
                return Task.CompletedTask;
            });
        }

        public TDerived WithCustomSetValue(Func<ISystemModelContent, TValue, Task> setValueAsync)
        {
            return WithCustomSetValue((c, v, _) => setValueAsync(c, v));
        }

        public TDerived WithCustomSetValue(Func<ISystemModelContent, TValue, DocumentEditSite, Task> setValueAsync)
        {
            // Replaces any updater set by WithReadOnlySymbol or WithReadWriteSymbol.
            _contentValueUpdaterAsync = setValueAsync;
            SetDefaultDisableWhenOperationInProgress(true);
            return AsDerived();
        }
        
        public TDerived WithGetValueFallback(Func<ISystemModelContent, TValue> getValue)
        {
            // Fallbacks are tried in the order added, and only after the primary selector.
            _contentValueFallbackSelectors.Add(c => (true, getValue(c)));
            return AsDerived();
        }

        public TDerived WithGetValueFallback(Func<ISystemModelContent, (bool valueFound, TValue value)> getValue)
        {
            _contentValueFallbackSelectors.Add(getValue);
            return AsDerived();
        }

        public TDerived WithContentValueValidator(Func<TValue, bool> isValid)
        {
            // The validator applies to the primary and every fallback value. A rejected value is
            // treated as not found, and the next selector is tried.
            _contentValueValidator = (_, v) => isValid(v);
            return AsDerived();
        }

        public TDerived WithContentValueValidator(Func<ISystemModelContent, TValue, bool> isValid)
        {
            _contentValueValidator = isValid;
            return AsDerived();
        }

        public TDerived WithPostSetValueAction(Func<ISystemModelContent, Task> postSetValueAsync)
        {
            // Only one post-set action is kept; a later call replaces this one. It runs after the
            // updater's task completes.
            _postSetValueActionAsync = (c, _, __) => postSetValueAsync(c);
            return AsDerived();
        }

        public TDerived WithPostSetValueAction(Func<ISystemModelContent, IViewModel, DocumentEditSite, Task> postSetValueAsync)
        {
            _postSetValueActionAsync = postSetValueAsync;
            return AsDerived();
        }

        public TDerived AsDisabledWhenValueNotFound()
        {
            // Disables the command without hiding it.
            return WithCustomCanExecuteResultSelector(s => s.ValueFound);
        }

        public TDerived AsHiddenWhenValueNotFound()
        {
            return WithCustomCanExecuteResultSelector(s => {
                // The &= keeps any hiding already applied by another selector. Visible is reset to
                // true before the selectors run, so visibility is recomputed on each query.
                s.CommandParameter.Visible &= s.ValueFound;
                return s.ValueFound;
            });
        }

        public TDerived AsDisabledWhenOperationInProgress(bool shouldDisable = true)
        {
            // The explicit flag blocks the defaults set by the symbol and custom-setter calls,
            // whichever order they come in.
            _disableWhenOperationInProgress = shouldDisable;
            _disableWhenOperationInProgressSpecified = true;
            return AsDerived();
        }

        protected void SetDefaultDisableWhenOperationInProgress(bool shouldDisable)
        {
            if (!_disableWhenOperationInProgressSpecified)
            {
                _disableWhenOperationInProgress = shouldDisable;
            }
        }

        public TDerived AsDisabledWhen(Func<ISystemModelContent, bool> shouldDisable)
        {
            // The predicate is inverted: returning true disables the command.
            return WithCustomCanExecuteResultSelector(s => !shouldDisable(s.Content));
        }

        public TDerived AsHiddenWhen(Func<ValueCommandCanExecuteState<TValue>, bool> shouldHide)
        {
            return WithCustomCanExecuteResultSelector(s => {
                var shouldBeVisible = !shouldHide(s);
                s.CommandParameter.Visible &= shouldBeVisible;
                return shouldBeVisible;
            });
        }

        public TDerived WithErrorWhen(Func<ValueCommandCanExecuteState<TValue>, bool> shouldHaveError)
        {
            // Always returns true, so it never disables the command. It assumes the parameter is a
            // BaseCommandParameter and sets its State to "Error" or empty.
            return WithCustomCanExecuteResultSelector(s => {
                ((BaseCommandParameter)s.CommandParameter).State = shouldHaveError(s) ? "Error" : String.Empty;
                return true;
            });
        }

        /// <summary>
        /// Shared default that reports nothing found. Without a configured getter, every query
        /// falls back to the default value.
        /// </summary>
        private static readonly Func<ISystemModelContent, (bool valueFound, TValue value)> _defaultValueSelector = _ => (false, default);
        
        private readonly List<Action<ISystemModelContent, ICommandParameter>> _parameterUpdateActions = new List<Action<ISystemModelContent, ICommandParameter>>();

        private Func<ISystemModelContent, (bool valueFound, TValue value)> _contentValueSelector = _defaultValueSelector;
        private readonly List<Func<ISystemModelContent, (bool valueFound, TValue value)>> _contentValueFallbackSelectors = new List<Func<ISystemModelContent, (bool valueFound, TValue value)>>();

        /// <summary>
        /// Accepts every value until a validator is configured.
        /// </summary>
        private Func<ISystemModelContent, TValue, bool> _contentValueValidator = (_, __) => true;

        private readonly List<Func<ValueCommandCanExecuteState<TValue>, bool>> _canExecuteResultSelectors = new List<Func<ValueCommandCanExecuteState<TValue>, bool>>();

        /// <summary>
        /// A null value becomes null text rather than an empty string.
        /// </summary>
        protected Func<TValue, string> ValueToStringConverter { get; set; } = v => (v == null) ? null : v.ToString();
        
        protected TDerived WithCustomCanExecuteResultSelector(Func<ValueCommandCanExecuteState<TValue>, bool> resultSelector)
        {
            _canExecuteResultSelectors.Add(resultSelector);
            return AsDerived();
        }

        /// <summary>
        /// Wraps strings in double quotes and uses ToString for anything else. For example, abc
        /// becomes "abc" with quotes, and 5 becomes 5.
        /// </summary>
        internal static string ValueToExpressionString<T>(TValue value)
        {
            return value is string stringValue ? "\"" + stringValue + "\"" : value.ToString();
        }

        protected override ShellSelectionRelayCommand.CanExecuteHandler CreateCanExecuteHandler()
        {
            // Copies fields and lists into locals, so builder calls made after the handler is
            // created do not change its behaviour.
            var containsVar = ContentSelector;
            var parameterFuncsVar = _parameterUpdateActions.ToList();
            var parameterContentVar = _contentValueSelector;
            var valueToStringFuncVar = ValueToStringConverter;
            var parameterFallbackContentSelectorsVar = _contentValueFallbackSelectors.ToList();
            var contentValidityVar = _contentValueValidator;
            var defaultValueVar = _defaultValue;
            var defaultValueSpecVar = _defaultValueSpecified;
            var expectedTypeVar = ExpectedCommandParameterType;
            var canExecuteSelectorsVar = _canExecuteResultSelectors.ToList();
            if (_disableWhenOperationInProgress)
            {
                // Added last, after every user-supplied selector.
                canExecuteSelectorsVar.Add(OperationNotInProgress);
            }
            
            return (parameter, selection, host, site) =>
            {
                var contextContent = containsVar(selection);
                
                foreach (var func in parameterFuncsVar)
                {
                    func(contextContent, parameter);
                }

                var (found, value) = GetValue(contextContent);
                
                UpdateParameter(parameter, found, value);

                // Should never be locked for this to be called, but just in case...
                parameter.Visible = true;

                // The state carries the content, the found flag and the value, so AsHiddenWhen and
                // WithErrorWhen selectors can inspect them.
                var state = new ValueCommandCanExecuteState<TValue>(contextContent, found, value, parameter);
                // s(state) runs before && r, so every selector runs even after one has returned
                // false, and all visibility and error side effects apply. With selectors [A→false,
                // B→true], B still runs and the result is false.
                var shouldExecute = canExecuteSelectorsVar.Aggregate(true, (r, s) => s(state) && r);

                return shouldExecute;

                (bool,TValue) GetValue(ISystemModelContent content)
                {
                    // Unrooted content reports not found with the default value, and no selector
                    // is consulted.
                    if (!content.IsRooted()) return (false, defaultValueVar);
                        
                    // Prepend puts the primary selector first. Because Select is lazy, later
                    // selectors are not called once a valid value is found. If none matches,
                    // FirstOrDefault yields (false, default), which the next check turns into the
                    // default value.
                    var valueTuple = parameterFallbackContentSelectorsVar.Prepend(parameterContentVar)
                        .Select(s => s(content))
                        .FirstOrDefault(x => x.Item1 && contentValidityVar(content, x.Item2));
                    if (!valueTuple.Item1) return (false, defaultValueVar);
                        
                    return valueTuple;
                }
                
                void UpdateParameter(ICommandParameter p, bool f, TValue v)
                {
                    // The token is present only while SetValueAsync runs. Skipping the parameter
                    // update then keeps a refresh from overwriting the value being applied.
                    var operationInProgress = p.QueryService<SetValueInProgressToken>().Any();

                    // Command param can be updated, but not during an operation
                    if (!operationInProgress && expectedTypeVar.IsAssignableFrom(p.GetType()) && (f || defaultValueSpecVar))
                    {
                        ValueCommandParameter.SetValue(p, v);
                    }
                    else if (!operationInProgress && p is TextCommandParameter textCmdParam)
                    {
                        textCmdParam.Text = f 
                          ? valueToStringFuncVar(v) 
                          : LocalizedStrings.SystemDiagramCommands_NotAvailable;
                    }
                }
            };

            bool OperationNotInProgress(ValueCommandCanExecuteState<TValue> state)
            {
                var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(state.Content);
                // Content with no matching discovery content never blocks the command.
                return discoveryContent == null || DiagramDiscoveryUtilities.CanPerformDeploymentOperationForDiscoveryContent(discoveryContent);
            }
        }

        protected override ShellSelectionRelayCommand.ExecuteHandler CreateExecuteHandler()
        {
            var containsVar = ContentSelector;
            var parameterContentUpdaterVar = _contentValueUpdaterAsync;
            var parameterPostSetValueActionVar = _postSetValueActionAsync;
            return (parameter, selection, host, site) =>
            {
                var contextContent = containsVar(selection);

                try
                {
                    // Converts using the current culture. For example, "1,5" becomes 1.5 for a
                    // double where comma is the decimal separator. Format and overflow failures
                    // show a message box instead of propagating.
                    var untypedValue = ValueCommandParameter.GetValue(parameter);
                    var newTypedValue = (TValue)Convert.ChangeType(untypedValue, typeof(TValue), System.Globalization.CultureInfo.CurrentCulture);

                    // Not awaited, so the handler returns before the value is set. Failures inside
                    // SetValueAsync travel in the ignored task, not to these catch blocks. The
                    // first selected item is passed as the view model.
                    AsyncHelpers.IgnoreAwait(SetValueAsync(parameter, contextContent, newTypedValue, selection.FirstOrDefault(), site));
                }
                catch (FormatException)
                {
                   NIMessageBox.Show(LocalizedStrings.InvalidInputFormatMessage, LocalizedStrings.InvalidInputFormatDialogTitle);
                }
                catch (OverflowException)
                {
                   NIMessageBox.Show(LocalizedStrings.OverflowExceptionMessage, LocalizedStrings.InvalidInputFormatDialogTitle);
                }
            };

            // The token stays on the parameter for the whole update. The finally block removes it
            // even when the updater or post-set action throws.
            async Task SetValueAsync(ICommandParameter parameter, ISystemModelContent content, TValue value, IViewModel viewModel, DocumentEditSite site)
            {
                // No QueryService<T> on ICommandControl or ICommandParameter, but we can attach and then query services within the Execute/AttachService call stack
                parameter.AttachService(SetValueInProgressToken.Instance);

                try 
                { 
                    // Either delegate may be null when it was never configured. The post-set
                    // action starts only after the updater's task completes.
                    if (parameterContentUpdaterVar != null) await parameterContentUpdaterVar(content, value, site);
                    if(parameterPostSetValueActionVar != null) await parameterPostSetValueActionVar(content, viewModel, site);
                }
                finally
                {
                    parameter.RemoveService(SetValueInProgressToken.Instance);
                }

            }
        }

        /// <summary>
        /// Marker service with a single instance, so attaching, querying and removing all refer to
        /// the same object.
        /// </summary>
        private sealed class SetValueInProgressToken
        {
            private SetValueInProgressToken() { }

            public static readonly SetValueInProgressToken Instance = new SetValueInProgressToken();
        }

        private bool _defaultValueSpecified;
        private TValue _defaultValue;

        /// <summary>
        /// Derived builders can override this to accept a different parameter type for direct value
        /// assignment.
        /// </summary>
        protected virtual Type ExpectedCommandParameterType => typeof(ValueCommandParameter);

        private bool _disableWhenOperationInProgress;
        private bool _disableWhenOperationInProgressSpecified;
        
        /// <summary>
        /// Stays null until a setter or read-only symbol is configured; the execute path checks for
        /// null.
        /// </summary>
        private Func<ISystemModelContent, TValue, DocumentEditSite, Task> _contentValueUpdaterAsync;
        private Func<ISystemModelContent, IViewModel, DocumentEditSite, Task> _postSetValueActionAsync;
    }

    /// <summary>
    /// Builder of <see cref="NationalInstruments.Controls.Shell.ShellSelectionRelayCommand"/> that are specialized
    /// for testing and modifying a model item's value as a first-class value.
    /// </summary>
    /// <typeparam name="TValue">The type of value to query from/assign to.</typeparam>
    public sealed class ValueCommandBuilder<TValue> : ValueCommandBuilder<TValue, ValueCommandBuilder<TValue>>
    {
        /// <summary>
        /// Null means the base UIType is used.
        /// </summary>
        private string _uiType;

        /// <summary>
        /// Hides the base WithUIType so the value is stored here and this builder's own type is
        /// returned.
        /// </summary>
        public new ValueCommandBuilder<TValue> WithUIType(string uiType)
        {
            _uiType = uiType;
            return AsDerived();
        }

        protected override string UIType => _uiType ?? base.UIType;

        /// <summary>
        /// Returns this instance typed as the concrete builder, which lets the inherited fluent
        /// methods chain.
        /// </summary>
        protected override ValueCommandBuilder<TValue> AsDerived()
        {
            return this;
        }
    }
}
