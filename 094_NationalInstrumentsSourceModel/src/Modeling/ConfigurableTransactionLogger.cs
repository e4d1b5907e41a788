using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A transaction logger that allows creating custom conditional filters.
    /// </summary>
    [Export(typeof(ITransactionLogger)), PartNotDiscoverable]
    public class ConfigurableTransactionLogger : ITransactionLogger
    {
        /// <summary>
        /// Holds elapsed time per rule type, summed across transactions until ResetRuleTimes is
        /// called. Entries are never removed, only zeroed.
        /// </summary>
        Dictionary<System.Type, long> _aggregateRuleTimes;
        /// <summary>
        /// This is the sum of every value passed to AddRuleTime, and it is the denominator of the
        /// percentages in LogRuleTimes.
        /// </summary>
        long _totalRuleTime;

        /// <summary>
        /// Description to be displayed in the tool window.
        /// </summary>
        public string LoggerDescription { get; set; }
        /// <summary>
        /// List of all conditions in the tool window.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<TransactionLoggingCondition> Conditions { get; set; }
        /// <summary>
        /// Since multiple conditions can be enabled, they can be combined with &amp;&amp; (PassAllConditions = true) or || (PassAllConditions = false).
        /// </summary>
        public bool PassAllConditions { get; set; }
        /// <summary>
        /// Tracks the current transaction scope (whether it is inner of a nested inner/outer transaction or outer of a nested inner/outer transaction) so we know
        /// what to report for our transaction logger liste.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public Stack<TransactionScope> Scope { get; set; }
        /// <summary>
        /// Tracks the current transaction description so we know what to report for our transaction logger listener.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public Stack<string> TransactionDescription { get; set; }
        /// <summary>
        /// Tracks the current transaction type so we know what to report for our transaction logger listener.
        /// </summary>
        public System.Type TransactionType { get; set; }
        /// <summary>
        /// Tracks the current transaction purpose so we know what to report for our transaction logger listener.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public Stack<TransactionPurpose> Purpose { get; set; }
        /// <summary>
        /// Tracks whether pre-validation failed so we know what to report for our transaction logger listener.
        /// </summary>
        public bool PreValidationFailed { get; set; }
        /// <summary>
        /// Tracks rule result so we know what to report for our transaction logger listener.
        /// </summary>
        public TransactionResultStatus? RuleResult { get; set; }
        /// <summary>
        /// Tracks whether post-validation failed so we know what to report for our transaction logger listener.
        /// </summary>
        public bool PostValidationFailed { get; set; }
        /// <summary>
        /// Tracks transaction result so we know what to report for our transaction logger listener.
        /// </summary>
        public TransactionChangeReason? TransactionResult { get; set; }
        /// <summary>
        /// Specifies what to do with each logging message.
        /// </summary>
        public System.Action<string> LogMessageAction { get; set; }

        /// <summary>
        /// Constructor used for creating a new transaction logger.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower", Justification = "don't care")]
        public ConfigurableTransactionLogger()
        {
            Scope = new Stack<TransactionScope>();
            TransactionDescription = new Stack<string>();
            Purpose = new Stack<TransactionPurpose>();
            Conditions = new List<TransactionLoggingCondition>();
            // Each condition starts out disabled, so a new logger passes every check and logs
            // everything until a condition is enabled.
            var scopeCondition = new TransactionLoggingCondition("Transaction scope is ");
            var combobox = new ComboBox();
            combobox.Items.Add(TransactionScope.Inner);
            combobox.Items.Add(TransactionScope.Outer);
            combobox.SelectedIndex = 0;
            scopeCondition.ConfigurationVisual = combobox;
            // The selected scope is read at check time rather than captured here, so later UI
            // changes take effect. Peek throws if no transaction has begun.
            scopeCondition.Condition = () => Scope.Peek() == (TransactionScope)((ComboBox)scopeCondition.ConfigurationVisual).SelectedItem;
            Conditions.Add(scopeCondition);
            var descriptionCondition = new TransactionLoggingCondition("Description contains ");
            descriptionCondition.ConfigurationVisual = new TextBox();
            // This is a case-insensitive substring match. An empty text box matches every
            // description, because every string contains the empty string.
            descriptionCondition.Condition = () => TransactionDescription.Peek().ToLower().Contains(((TextBox)descriptionCondition.ConfigurationVisual).Text.ToLower());
            Conditions.Add(descriptionCondition);
            var parentChildCondition = new TransactionLoggingCondition("ParentChild Transactions");
            parentChildCondition.Condition = () => TransactionType == typeof(ParentChildTransactionItem);
            Conditions.Add(parentChildCondition);
            var propertyCondition = new TransactionLoggingCondition("Property Transactions");
            propertyCondition.Condition = () => TransactionType == typeof(PropertyTransactionItem);
            Conditions.Add(propertyCondition);
            var purposeCondition = new TransactionLoggingCondition("Transaction purpose is ");
            var purposeLisbox = new ListBox();
            purposeLisbox.Items.Add(TransactionPurpose.User);
            purposeLisbox.Items.Add(TransactionPurpose.NonUser);
            purposeLisbox.Items.Add(TransactionPurpose.UserNonDirtying);
            purposeLisbox.SelectionMode = SelectionMode.Multiple;
            purposeCondition.ConfigurationVisual = purposeLisbox;
            // With nothing selected in the list, Any returns false, so an enabled purpose
            // condition then never passes.
            purposeCondition.Condition = () => ((ListBox)purposeCondition.ConfigurationVisual).SelectedItems.Cast<TransactionPurpose>().Any(t => t == Purpose.Peek());
            Conditions.Add(purposeCondition);
            var preValidationCondition = new TransactionLoggingCondition("Pre-validation failed");
            preValidationCondition.Condition = () => PreValidationFailed;
            Conditions.Add(preValidationCondition);
            var ruleResultCondition = new TransactionLoggingCondition("Rule result is ");
            var ruleResultLisbox = new ListBox();
            ruleResultLisbox.Items.Add(TransactionResultStatus.AllowableError);
            ruleResultLisbox.Items.Add(TransactionResultStatus.FatalError);
            ruleResultLisbox.Items.Add(TransactionResultStatus.Success);
            ruleResultLisbox.SelectionMode = SelectionMode.Multiple;
            ruleResultCondition.ConfigurationVisual = ruleResultLisbox;
            // RuleResult is null until a rule has run, and null equals no selected status, so
            // before any rule this condition fails when enabled.
            ruleResultCondition.Condition = () => ((ListBox)ruleResultCondition.ConfigurationVisual).SelectedItems.Cast<TransactionResultStatus>().Any(t => t == RuleResult);
            Conditions.Add(ruleResultCondition);
            var postValidationCondition = new TransactionLoggingCondition("Post-validation failed");
            postValidationCondition.Condition = () => PostValidationFailed;
            Conditions.Add(postValidationCondition);
            var transactionResultCondition = new TransactionLoggingCondition("Transaction result is ");
            var transactionResultLisbox = new ListBox();
            transactionResultLisbox.Items.Add(TransactionChangeReason.Cancelled);
            transactionResultLisbox.Items.Add(TransactionChangeReason.Completed);
            transactionResultLisbox.Items.Add(TransactionChangeReason.Redone);
            transactionResultLisbox.Items.Add(TransactionChangeReason.RuleFailed);
            transactionResultLisbox.Items.Add(TransactionChangeReason.Started);
            transactionResultLisbox.Items.Add(TransactionChangeReason.Undone);
            transactionResultLisbox.Items.Add(TransactionChangeReason.ValidationFailed);
            transactionResultLisbox.SelectionMode = SelectionMode.Multiple;
            transactionResultCondition.ConfigurationVisual = transactionResultLisbox;
            // TransactionResult stays null until LogEndTransaction sets it, so this condition can
            // only pass on the end message.
            transactionResultCondition.Condition = () => ((ListBox)transactionResultCondition.ConfigurationVisual).SelectedItems.Cast<TransactionChangeReason>().Any(t => t == TransactionResult);
            Conditions.Add(transactionResultCondition);
            // Conditions are combined with AND by default. Disabled ones count as passing through
            // CheckCondition(true).
            PassAllConditions = true;
            // The dictionary has to exist before AddRuleTime or LogRuleTimes run, because both
            // dereference it directly.
            ResetRuleTimes();
            LogMessageAction = s =>
                {
                    DebugHostSupport.LogMessage(new DebugMessage("Transactions", DebugMessageSeverity.Info, s + "\n"));
                };
        }

        /// <summary>
        /// Resets aggregate rule times to zero
        /// </summary>
        public void ResetRuleTimes()
        {
            if (_aggregateRuleTimes == null)
            {
                _aggregateRuleTimes = new Dictionary<System.Type, long>();
            }
            // The keys are copied first because assigning through the indexer while enumerating
            // Keys would invalidate the enumerator. Zeroing instead of clearing keeps every rule
            // listed in later reports.
            var keys = _aggregateRuleTimes.Keys.ToList();
            foreach (var t in keys)
            {
                _aggregateRuleTimes[t] = 0L;
            }
            _totalRuleTime = 0L;
        }

        /// <summary>
        /// Logs the aggregate rule times
        /// </summary>
        public void LogRuleTimes()
        {
            // If no rule time has been added, _totalRuleTime is 0 and the double division gives
            // NaN. For example, 30 out of a total of 120 gives "25 %".
            _aggregateRuleTimes.ForEach(p => LogMessage(p.Key.Name + ": " + p.Value + " (" + 100.0 * (p.Value / (double)_totalRuleTime) + " %)"));
        }

        private void AddRuleTime(System.Type key, long value)
        {
            if (_aggregateRuleTimes.ContainsKey(key))
            {
                _aggregateRuleTimes[key] = _aggregateRuleTimes[key] + value;
            }
            else
            {
                _aggregateRuleTimes[key] = value;
            }
            _totalRuleTime += value;
        }

        /// <summary>
        /// Checks if the transaction logger settings pass all conditions or any condition depending on PassAllConditions.
        /// </summary>
        /// <returns>True if logger settings conditions are passed and false otherwise.</returns>
        private bool CheckConditions()
        {
            // With AND, a disabled condition returns true so it never blocks the result.
            if (PassAllConditions)
            {
                return Conditions.All(c => c.CheckCondition(true));
            }
            // With OR and every condition disabled, Any would be false and nothing would ever be
            // logged. This check makes "no filters" mean "log all".
            if (Conditions.All(c => !c.Enabled))
            {
                return true;
            }
            // With OR, a disabled condition returns false so it can't satisfy the filter by
            // itself.
            return Conditions.Any(c => c.CheckCondition(false));
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        private void LogMessage(string message)
        {
            var fullMessage = System.DateTime.Now + "\t" + LoggerDescription + "\t" + message;
            LogMessageAction(fullMessage);
        }

        /// <summary>
        /// Combine the type and id into a string.
        /// </summary>
        /// <param name="name">The name to use in the string.</param>
        /// <param name="id">The id to use in the string.</param>
        /// <param name="type">The type to use in the string.</param>
        /// <returns>A string describing the specified id and type.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string CombineTypeAndId(string name, string id, System.Type type)
        {
            return name + ": id = " + id + ", type = " + type.Name;
        }

        /// <summary>
        /// Gets an identifier for the element.
        /// </summary>
        /// <param name="ele">The element.</param>
        /// <returns>The identifier for the element.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private string GetElementIdentifier(Element ele)
        {
            if (ele == null)
            {
                return "null";
            }
            else if (ele is Connectable)
            {
                return ((Connectable)ele).Identifier;
            }
            else if (ele is Terminal)
            {
                return ((Terminal)ele).Identifier;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Logs the transaction item.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void LogTransactionItem(TransactionItem transaction)
        {
            // A target that is not an Element becomes null here and is reported as "null",
            // although its type name is still logged from TargetElement.
            var target = transaction.TargetElement as Element;
            if (transaction is ParentChildTransactionItem)
            {
                var tr = (ParentChildTransactionItem)transaction;
                LogAddParentChildTransaction(
                    GetElementIdentifier(tr.OldParent),
                    tr.OldParent == null ? typeof(System.Nullable) : tr.OldParent.GetType(),
                    GetElementIdentifier(tr.NewParent),
                    tr.NewParent == null ? typeof(System.Nullable) : tr.NewParent.GetType(),
                    GetElementIdentifier(target),
                    tr.TargetElement == null ? typeof(System.Nullable) : tr.TargetElement.GetType());
            }
            else if (transaction is PropertyTransactionItem)
            {
                var tr = (PropertyTransactionItem)transaction;
                LogAddPropertyTransaction(
                    GetElementIdentifier(target),
                    tr.TargetElement == null ? typeof(System.Nullable) : tr.TargetElement.GetType(),
                    tr.PropertyName ?? string.Empty,
                    (tr.OldValue ?? string.Empty).ToString(),
                    (tr.NewValue ?? string.Empty).ToString());
            }
        }

        /// <summary>
        /// Logs the transaction beginning.
        /// </summary>
        /// <param name="transactionLevel">The transaction level.</param>
        /// <param name="description">The description.</param>
        /// <param name="transactionType">Type of the transaction.</param>
        public void LogBeginTransaction(TransactionScope transactionLevel, string description, TransactionPurpose transactionType)
        {
            // These pushes have to be matched by the pops in LogEndTransaction. Nested
            // transactions rely on the stacks to restore the outer transaction's scope,
            // description and purpose.
            Scope.Push(transactionLevel);
            TransactionDescription.Push(description);
            Purpose.Push(transactionType);
            // The per-transaction flags are cleared so conditions don't carry results over from
            // the previous transaction.
            PreValidationFailed = false;
            RuleResult = null;
            PostValidationFailed = false;
            TransactionResult = null;
            TransactionType = null;

            if (CheckConditions())
                LogMessage("Starting " + transactionLevel + " " + transactionType + " transaction \"" + description + "\"");
        }

        /// <summary>
        /// Logs the adding of a parent child transaction.
        /// </summary>
        /// <param name="oldParentId">identifier for an old parent.</param>
        /// <param name="oldParentType">type for an old parent.</param>
        /// <param name="newParentId">identifier for a new parent.</param>
        /// <param name="newParentType">type for a new parent.</param>
        /// <param name="targetId">identifier for a target element.</param>
        /// <param name="targetType">type for a target element.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ParentChildTransaction", Justification = "TODO")]
        public void LogAddParentChildTransaction(string oldParentId, System.Type oldParentType, string newParentId, System.Type newParentType, string targetId, System.Type targetType)
        {
            // Set before the check so the ParentChild and Property conditions see the kind of item
            // being logged.
            TransactionType = typeof(ParentChildTransactionItem);

            if (CheckConditions())
                LogMessage("Added ParentChildTransaction. " + CombineTypeAndId("OldParent", oldParentId, oldParentType) + ", " + CombineTypeAndId("NewParent", newParentId, newParentType) + ", " + CombineTypeAndId("Target", targetId, targetType));
        }

        /// <summary>
        /// Logs the adding of a property transaction.
        /// </summary>
        /// <param name="targetElementId">identifier for target element.</param>
        /// <param name="targetElementType">type for target element.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="oldPropertyValue">The old property value.</param>
        /// <param name="newPropertyValue">The new property value.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "PropertyTransaction", Justification = "TODO")]
        public void LogAddPropertyTransaction(string targetElementId, System.Type targetElementType, string propertyName, string oldPropertyValue, string newPropertyValue)
        {
            TransactionType = typeof(PropertyTransactionItem);

            if (CheckConditions())
                LogMessage("Added PropertyTransaction. " + CombineTypeAndId("TargetElement", targetElementId, targetElementType) + ", Property: " + propertyName + ", Old Value: " + oldPropertyValue + ", New Value: " + newPropertyValue);
        }

        /// <summary>
        /// Logs the beginning of pre-validation.
        /// </summary>
        public void LogBeginPreValidation()
        {
            // Cleared so the item-type conditions stop matching once item logging is over.
            TransactionType = null;

            if (CheckConditions())
                LogMessage("Started pre-validation.");
        }

        /// <summary>
        /// Logs the end of pre-validation.
        /// </summary>
        /// <param name="result">Result of pre-validation.</param>
        /// <param name="errorMessage">The error message.</param>
        public void LogEndPreValidation(bool result, string errorMessage)
        {
            PreValidationFailed = !result;
            if (CheckConditions())
                LogMessage("Pre-validation " + (result ? "successful" : "failed"));
        }

        /// <summary>
        /// Logs the beginning of rules execution.
        /// </summary>
        public void LogBeginRules()
        {
            if (CheckConditions())
                LogMessage("Started rules");
        }

        /// <summary>
        /// Logs the running of a rule.
        /// </summary>
        /// <param name="ruleClass">The rule class.</param>
        /// <param name="result">The result.</param>
        /// <param name="timeElapsed">The time elapsed.</param>
        public void LogRanRule(System.Type ruleClass, TransactionResultStatus result, long timeElapsed)
        {
            TransactionType = null;
            RuleResult = result;
            if (CheckConditions())
                LogMessage("Ran " + ruleClass.Name + " with result " + result + " in " + timeElapsed);
            // The time is recorded even when the message is filtered out, so the totals cover
            // every rule that ran.
            AddRuleTime(ruleClass, timeElapsed);
        }

        /// <summary>
        /// Logs the end of rules execution.
        /// </summary>
        public void LogEndRules()
        {
            if (CheckConditions())
                LogMessage("Finished rules");
        }

        /// <summary>
        /// Logs the beginning of post-validation.
        /// </summary>
        public void LogBeginPostValidation()
        {
            if (CheckConditions())
                LogMessage("Started post-validation");
        }

        /// <summary>
        /// Logs the end of post-validation.
        /// </summary>
        /// <param name="result">Result of post-validation.</param>
        /// <param name="errorMessage">The error message.</param>
        public void LogEndPostValidation(bool result, string errorMessage)
        {
            PostValidationFailed = !result;
            if (CheckConditions())
                LogMessage("Post-validation " + (result ? "successful" : "failed"));
        }

        /// <summary>
        /// Logs the end of a transaction.
        /// </summary>
        /// <param name="result">Result of a transaction.</param>
        public void LogEndTransaction(TransactionChangeReason result)
        {
            TransactionResult = result;
            if (CheckConditions())
                LogMessage("Ended " + Scope.Peek() + " " + Purpose.Peek() + " transaction \"" + TransactionDescription.Peek() + "\" with result " + result);

            // This throws if there was no matching LogBeginTransaction.
            Scope.Pop();
            Purpose.Pop();
            TransactionDescription.Pop();
        }
    }

    /// <summary>A test a transaction logging condition makes (written new: declared in no part of the tree).</summary>
    public delegate bool Condition();

    /// <summary>
    /// Represents a logging condition.
    /// </summary>
    public class TransactionLoggingCondition
    {
        /// <summary>
        /// Determines if the condition will be evaluated or not.
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// Name of condition.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Logic for boolean evaluation of condition.
        /// </summary>
        public Condition Condition { get; set; }
        /// <summary>
        /// Visual that will be displayed in the configuration tool window for the logger.  ComboBox, TextBox, or ListBox are currently the only supported types to create filters.
        /// </summary>
        public FrameworkElement ConfigurationVisual { get; set; }

        /// <summary>
        /// Constructor for the condition.
        /// </summary>
        /// <param name="name">The name of the condition.</param>
        public TransactionLoggingCondition(string name)
        {
            Name = name;
            // Disabled conditions don't evaluate Condition, so one without a configured Condition
            // is harmless until it is enabled.
            Enabled = false; //By default, a Logger Condition is disabled.
        }

        /// <summary>
        /// Evaluates the condition.
        /// </summary>
        /// <param name="ifDisabled">Determines what to return if the condition is disabled</param>
        /// <returns>A boolean representing if the condition is true or not.</returns>
        public bool CheckCondition(bool ifDisabled)
        {
            if (Enabled)
            {
                // Condition must be set before the condition is enabled, or this call throws.
                return Condition();
            }
            return ifDisabled;
        }
    }
}
