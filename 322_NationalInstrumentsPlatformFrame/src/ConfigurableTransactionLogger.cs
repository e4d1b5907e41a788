using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// A configurable logger that supports simple conditions.
    /// A logger's type must be set in the APP.config in order to enable it
    /// (look at the file w/ a mention to "transactionlogginghost" for examples)
    /// </summary>
    [PartNotDiscoverable]
    [Export(typeof(TransactionLogger))]
    public class ConfigurableTransactionLogger : TransactionLogger, INotifyPropertyChanged
    {
        /// <summary>
        /// The view model associated with the TransactionTreeViewModel
        /// </summary>
        public TransactionLogViewModel CurrentTransactionLogViewModel { get; set; }

        /// <summary>
        /// A tree view that outputs the TransactionLogViewModel
        /// </summary>
        public TransactionTreeViewModel Tree { get; set; } = new TransactionTreeViewModel();

        /// <summary>
        /// An optional string that's attached to the log
        /// </summary>
        public string LoggerDescription { get; set; }

        /// <summary>
        /// A collection of conditions that must be met if we want to log the transaction.
        /// Conditions can be enabled individually.
        /// </summary>
        public IList<TransactionLoggingCondition> Conditions { get; private set; }

        /// <summary>
        /// If checked, will ignore which condition is checked, and log all transactions
        /// </summary>
        public bool PassAllConditions { get; set; }

        /// <summary>
        /// Total milliseconds per rule class. _totalRuleTime is the sum over all classes and is the
        /// divisor for the percentages in LogRuleTimes.
        /// </summary>
        private Dictionary<Type, double> _aggregateRuleTimes;
        private double _totalRuleTime;

        /// <summary>
        /// Gets whether this logger is enabled
        /// </summary>
        public override bool IsEnabled
        {
            // The logger always reports itself enabled; filtering happens per message in
            // CheckConditions.
            get { return true; }
        }

        /// <summary>
        /// The current composition host
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #region Conditions-related properties

        /// <summary>
        /// The current transaction scope (Top level, or nested)
        /// </summary>
        public Stack<TransactionScope> Scope { get; private set; }

        /// <summary>
        /// The description of the most recent transaction
        /// </summary>
        public Stack<string> TransactionDescription { get; private set; }

        /// <summary>
        /// The type of the last TransactionItem logged
        /// </summary>
        public Type TransactionType { get; set; }

        /// <summary>
        /// The purpose of the current transaction as it pertains to the system.
        /// </summary>
        public Stack<TransactionPurpose> Purpose { get; private set; }

        /// <summary>
        /// Whether or not the PreValidation has failed
        /// </summary>
        public bool PreValidationFailed { get; set; }

        /// <summary>
        /// Most recent rule result, or null if no rule was run.
        /// </summary>
        public TransactionResultStatus? RuleResult { get; set; }

        /// <summary>
        /// Whether or not the PostValidation has failed
        /// </summary>
        public bool PostValidationFailed { get; set; }

        /// <summary>
        /// The TransactionLogger's more general result value
        /// </summary>
        public TransactionChangeReason? TransactionResult { get; set; }
        #endregion

        /// <summary>
        /// An optional action that receives each log message instead of the tree
        /// </summary>
        public Action<string> LogMessageAction { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurableTransactionLogger()
        {

            // These stacks are pushed in OnLogBeginTransaction and popped in OnLogEndTransaction,
            // so each nested transaction sees its own scope, description and purpose. The
            // conditions read them with Peek, which throws on an empty stack, so an enabled scope,
            // description or purpose condition needs an open transaction whenever a message is
            // checked.
            Scope = new Stack<TransactionScope>();
            TransactionDescription = new Stack<string>();
            Purpose = new Stack<TransactionPurpose>();

            //this module contains conditions that one can use to set up your ShellLogger.
            //Simply enable any number of the conditions below in order for the logger to work
            Conditions = new List<TransactionLoggingCondition>();
            {
                //This shows how to use a visual to pick which scope you'd like to capture
                var scopeCondition = new TransactionLoggingCondition("Transaction scope is ");
                var selector = new ComboBox();
                selector.Items.Add(TransactionScope.Nested);
                selector.Items.Add(TransactionScope.TopLevel);
                // Index 0 is Nested, so Nested is selected by default.
                selector.SelectedIndex = 0;
                scopeCondition.ConfigurationVisual = selector;
                scopeCondition.Condition = () => {
                    // Compares with the innermost open transaction only.
                    return (Scope.Peek() == (TransactionScope)((ComboBox)scopeCondition.ConfigurationVisual).SelectedItem);
                };
                Conditions.Add(scopeCondition);
            };

            {
                //This shows how to enable specific text strings
                var descriptionCondition = new TransactionLoggingCondition("Description contains ");
                descriptionCondition.ConfigurationVisual = new TextBox();
                descriptionCondition.Condition = () => {
                    // Both sides are lower-cased, so the match ignores case. An empty TextBox
                    // matches every description.
                    return TransactionDescription.Peek().ToLower().Contains(((TextBox)descriptionCondition.ConfigurationVisual).Text.ToLower());
                };
                Conditions.Add(descriptionCondition);
            }

            {
                //This shows how to enable a flag that TransactionType was a ParentChild Transaction
                var transactionTypeCondition = new TransactionLoggingCondition("ParentChild Transactions");
                transactionTypeCondition.Condition = () => {
                    // TransactionType is cleared at transaction begin, at pre-validation and at
                    // each rule. The two type conditions therefore pass only for the item messages
                    // written by LogAddOwnerComponentTransaction and LogAddPropertyTransaction.
                    return (TransactionType == typeof(OwnerComponentTransactionItem));
                };
                Conditions.Add(transactionTypeCondition);
            }

            {
                //This shows how to enable a flag that Transaction Type was a Property Transaction
                var transactionTypeCondition = new TransactionLoggingCondition("Property Transactions");
                transactionTypeCondition.Condition = () => {
                    return (TransactionType == typeof(PropertyTransactionItem));
                };
                Conditions.Add(transactionTypeCondition);
            }

            {
                //This shows how to use a TransactionPurpose to pick which purposes you'd like to capture
                var purposeCondition = new TransactionLoggingCondition("Transaction purpose is ");
                var selector = new ListBox();
                selector.Items.Add(TransactionPurpose.User);
                selector.Items.Add(TransactionPurpose.System);
                selector.Items.Add(TransactionPurpose.Other);
                // Any selected purpose matches. With nothing selected, Any returns false, so the
                // enabled condition never passes.
                selector.SelectionMode = SelectionMode.Multiple;
                purposeCondition.ConfigurationVisual = selector;
                purposeCondition.Condition = () => {
                    return ((ListBox)purposeCondition.ConfigurationVisual).SelectedItems.Cast<TransactionPurpose>()
                                                    .Any(t => t == Purpose.Peek());
                };
                Conditions.Add(purposeCondition);
            }

            {
                var preValidationCondition = new TransactionLoggingCondition("Pre-validation failed");
                preValidationCondition.Condition = () => {
                    // Reset at each transaction begin and set when pre-validation ends.
                    return PreValidationFailed;
                };
                Conditions.Add(preValidationCondition);
            }

            {
                //This shows how to use a Rule result value to pick which flags you'd like to capture
                var ruleResultCondition = new TransactionLoggingCondition("Rule result is ");
                var selector = new ListBox();
                selector.Items.Add(TransactionResultStatus.Failure);
                selector.Items.Add(TransactionResultStatus.Success);
                selector.SelectionMode = SelectionMode.Multiple;
                ruleResultCondition.ConfigurationVisual = selector;
                ruleResultCondition.Condition = () => {
                    // RuleResult is null until a rule has run in the current transaction. Null
                    // equals no selected status, so messages before the first rule fail this
                    // condition.
                    return ((ListBox)ruleResultCondition.ConfigurationVisual).SelectedItems.Cast<TransactionResultStatus>()
                                                    .Any(t => t == RuleResult);
                };
                Conditions.Add(ruleResultCondition);
            }

            {
                var postValidationCondition = new TransactionLoggingCondition("Post-validation failed");
                postValidationCondition.Condition = () => {
                    return PostValidationFailed;
                };
                Conditions.Add(postValidationCondition);
            }

            {
                //This shows how to use a Transaction Result to pick which flags you'd like to capture
                var transactionResultCondition = new TransactionLoggingCondition("Transaction result is ");
                var selector = new ListBox();
                selector.Items.Add(TransactionChangeReason.Created);
                selector.Items.Add(TransactionChangeReason.Deleted);
                selector.Items.Add(TransactionChangeReason.Exception);
                selector.Items.Add(TransactionChangeReason.Valid);
                selector.Items.Add(TransactionChangeReason.Failed);
                selector.Items.Add(TransactionChangeReason.Invalid);
                selector.Items.Add(TransactionChangeReason.Rollback);
                selector.SelectionMode = SelectionMode.Multiple;
                transactionResultCondition.ConfigurationVisual = selector;
                transactionResultCondition.Condition = () => {
                    // TransactionResult is null from each transaction begin until the next
                    // transaction end, so messages before an end never pass this.
                    return ((ListBox)transactionResultCondition.ConfigurationVisual).SelectedItems.Cast<TransactionChangeReason>()
                    .Any(t => t == TransactionResult);
                };
                Conditions.Add(transactionResultCondition);
            }

            // With this true, CheckConditions requires every enabled condition to pass, and
            // disabled ones count as passing. With false, one passing enabled condition is enough.
            PassAllConditions = true;

            // This also creates the dictionary that AddRuleTime and LogRuleTimes rely on.
            ResetRuleTimes();
        }

        /// <summary>
        /// Use to reset rule timings in your logger as needed
        /// </summary>
        public void ResetRuleTimes()
        {
            if (_aggregateRuleTimes == null)
            {
                _aggregateRuleTimes = new Dictionary<Type, double>();
            }
            // Keys are kept and only their totals are zeroed, so a rule class seen before a reset
            // still appears in LogRuleTimes with 0. ToList copies the keys because assigning
            // through the indexer while enumerating Keys would invalidate the enumerator.
            foreach (var key in _aggregateRuleTimes.Keys.ToList())
            {
                _aggregateRuleTimes[key] = 0;
            }
            _totalRuleTime = 0;
        }

        /// <summary>
        /// Use to log the current rule timings in your logger as needed
        /// </summary>
        public void LogRuleTimes()
        {
            // "start" and "end" open and close one tree level, so the timing lines nest under the
            // "Begin rule timings" node.
            LogMessage("Begin rule timings", "start");
            // Each line shows the class total and its share of all rule time. For example, 30 ms
            // out of 120 ms prints 25 %. With a zero total, as right after a reset, the float
            // division gives NaN.
            _aggregateRuleTimes.ForEach(p => LogMessage(p.Key.Name + ": " + p.Value + " (" + (100f * ((float)p.Value / (float)_totalRuleTime)) + " %)", String.Empty));
            LogMessage("End rule timings", "end");
        }

        #region Log Override Methods

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        /// <param name="item">The Transaction item that was created.</param>
        protected override void OnLogTransactionItem(Element transactionSystemOwner, TransactionItem item)
        {
            var targetElement = item.TargetElement;
            // Only owner-component and property items are logged; other item types are ignored.
            if (item is OwnerComponentTransactionItem)
            {
                var ownerItem = (OwnerComponentTransactionItem)item;

                // A null owner or target is reported with typeof(Nullable), so CombineTypeAndId
                // always receives a type.
                LogAddOwnerComponentTransaction(GetElementIdentifier(ownerItem.OldOwner), ownerItem.OldOwner != null ? ownerItem.OldOwner.GetType() : typeof(Nullable),
                GetElementIdentifier(ownerItem.NewOwner), ownerItem.NewOwner != null ? ownerItem.NewOwner.GetType() : typeof(Nullable),
                GetElementIdentifier(targetElement), ownerItem.TargetElement != null ? ownerItem.TargetElement.GetType() : typeof(Nullable));
            }
            else if (item is PropertyTransactionItem)
            {
                var propertyItem = (PropertyTransactionItem)item;

                // Null old or new values become empty strings before ToString, so they log as
                // empty.
                LogAddPropertyTransaction(GetElementIdentifier(targetElement), propertyItem.TargetElement != null ? propertyItem.TargetElement.GetType() : typeof(Nullable),
                propertyItem.PropertyName ?? string.Empty, (propertyItem.OldValue ?? string.Empty).ToString(), (propertyItem.NewValue ?? string.Empty).ToString());
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        /// <param name="transactionInfo">info on the transaction</param>
        protected override void OnLogBeginTransaction(Element transactionSystemOwner, ITransactionInfo transactionInfo)
        {
            var description = transactionInfo.Description;
            var purpose = transactionInfo.Purpose;
            // A transaction without a parent is TopLevel; any other is Nested.
            var scope = (transactionInfo.ParentTransaction == null) ? TransactionScope.TopLevel : TransactionScope.Nested;
            // Pushed before CheckConditions so the conditions see this transaction. Only scope,
            // description and purpose are stacked. The flags below are single values, so a nested
            // transaction resets and overwrites them for its parent too.
            Scope.Push(scope);
            TransactionDescription.Push(description);
            Purpose.Push(purpose);
            PreValidationFailed = false;
            RuleResult = null;
            PostValidationFailed = false;
            TransactionResult = null;

            // Cleared so the type conditions do not match the begin message.
            TransactionType = null;
            if (CheckConditions())
            {
                LogMessage("Starting " + scope + " " + purpose + " transaction \"" + description + "\"", "start");
            }
        }


        #region Specific Logging Entry points

        /// <summary>
        /// Interface into the ShellLogger
        /// </summary>
        public void LogAddOwnerComponentTransaction(string oldParentId, Type oldParentType, string newParentId, Type newParentType, string targetId, Type targetType)
        {
            // Set before CheckConditions so the type conditions match this item.
            TransactionType = typeof(OwnerComponentTransactionItem);
            if (CheckConditions())
            {
                LogMessage("Added OwnerComponentTransaction. " +
                CombineTypeAndId("OldParent", oldParentId, oldParentType) + ", " +
                CombineTypeAndId("NewParent", newParentId, newParentType) + ", " +
                CombineTypeAndId("Target", targetId, targetType), String.Empty);
            }
        }

        /// <summary>
        /// Interface into the ShellLogger
        /// </summary>
        public void LogAddPropertyTransaction(string targetElementId, Type targetElementType, string propertyName, string oldPropertyValue, string newPropertyValue)
        {
            TransactionType = typeof(PropertyTransactionItem);
            if (CheckConditions())
            {
                LogMessage("Added PropertyTransaction. " +
                CombineTypeAndId("TargetElement", targetElementId, targetElementType) +
                ", Property: " + propertyName +
                ", Old Value: " + oldPropertyValue +
                ", New Value: " + newPropertyValue, string.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        protected override void OnLogBeginPreValidation(Element transactionSystemOwner)
        {
            // Cleared so the type conditions do not match validation or rule messages.
            TransactionType = null;
            if (CheckConditions())
            {
                LogMessage("Started pre-validation.", "start");
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <remarks>Note that the value of result refers specifically to prevalidation, not necessarily the entire transaction</remarks>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        /// <param name="result">The result of the PreValidation</param>
        /// <param name="errorMessage">The error message returned by PreValidation. This may be <b>null</b>.</param>
        protected override void OnLogEndPreValidation(Element transactionSystemOwner, bool result, string errorMessage)
        {
            // Recorded before CheckConditions so the pre-validation condition can pass on this
            // very message.
            PreValidationFailed = !result;
            if (CheckConditions())
            {
                LogMessage("Pre-validation " + (result ? "successful" : "failed"), "end");
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        protected override void OnLogBeginRules(Element transactionSystemOwner)
        {
            if (CheckConditions())
            {
                LogMessage("Started rules", "start");
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        /// <param name="ruleClass">The class of rule that was run</param>
        /// <param name="result">The result of running the rule</param>
        /// <param name="timeElapsed">The time, in ms, the rule took to run.</param>
        protected override void OnLogRanRule(Element transactionSystemOwner, Type ruleClass, TransactionResultStatus result, double timeElapsed)
        {
            TransactionType = null;

            // Set before the check so the rule result condition sees this rule.
            RuleResult = result;
            if (CheckConditions())
            {
                LogMessage("Ran " + ruleClass.Name + " with result " + result + " in " + timeElapsed + "ms", "");
            }

            // Timing is recorded whether or not the message was logged, so the totals include
            // filtered-out rules.
            AddRuleTime(ruleClass, timeElapsed);
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        protected override void OnLogEndRules(Element transactionSystemOwner)
        {
            if (CheckConditions())
            {
                LogMessage("Finished rules", "end");
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        protected override void OnLogBeginPostValidation(Element transactionSystemOwner)
        {
            if (CheckConditions())
            {
                LogMessage("Started post-validation", "start");
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <remarks>Note that the value of result refers specifically to postvalidation, not necessarily the entire transaction</remarks>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        /// <param name="result">The result of the PostValidation</param>
        /// <param name="errorMessage">The error message returned by PostValidation. This may be <b>null</b>.</param>
        protected override void OnLogEndPostValidation(Element transactionSystemOwner, bool result, string errorMessage)
        {
            PostValidationFailed = !result;
            if (CheckConditions())
            {
                LogMessage("Post-validation " + (result ? "successful" : "failed"), "end");
            }
        }

        /// <summary>
        /// Sets the appropriate property value if your conditions are met
        /// </summary>
        /// <param name="transactionSystemOwner">The element performing the transaction</param>
        /// <param name="transactionInfo">The info for the transaction</param>
        /// <param name="reason">The reason the transaction is ending.</param>
        protected override void OnLogEndTransaction(Element transactionSystemOwner, ITransactionInfo transactionInfo, TransactionChangeReason reason)
        {
            // Set before the check so the transaction result condition can match this end message.
            TransactionResult = reason;
            var description = transactionInfo.Description;
            if (CheckConditions())
            {
                LogMessage("Ended " + Scope.Peek() + " " + Purpose.Peek() + " transaction \"" + description + "\" with result " + reason, "end");
            }

            // Popped after logging so the message's Peek reads this transaction. Each pop pairs
            // with a push in OnLogBeginTransaction; an end without a begin throws on the empty
            // stack.
            Scope.Pop();
            Purpose.Pop();
            TransactionDescription.Pop();
        }
        #endregion

        #region Private Methods

        //First, check for "PassAllConditions". If it is checked, we ignore all the conditions, and always pass.
        //Next, if our list of conditions is empty, there's no need to apply any filters, so we should return true.
        //Then, if there are conditions to check, but none of them are enabled, we know we don't need to filter anything else out, so return true.
        //Finally, if the user is actively trying to filter something
        //Any of the enabled conditions will return true, if they evaluate to true

        private bool CheckConditions()
        {
            // Example: with the scope and description conditions enabled, PassAllConditions true
            // logs only messages matching both, and false logs messages matching either. With none
            // enabled, both modes log everything.
            if (PassAllConditions)
                return (Conditions.All(c => c.CheckCondition(true)));
            else if (Conditions.All(c => !c.Enabled))
                return true;
            else
                return (Conditions.Any(c => c.CheckCondition(false)));
        }

        private void LogMessage(string message, string type)
        {
            // A null LoggerDescription concatenates as empty. The timestamp is local time.
            var theMessage = DateTime.Now + "  " + LoggerDescription + "  " + message;

            //If the log message action is not null (i.e. we have a custom action assigned) then just use it
            if (LogMessageAction != null)
            {
                // The custom action bypasses the tree entirely. The type is ignored and
                // CurrentTransactionLogViewModel is left unchanged.
                LogMessageAction.Invoke(theMessage);
                return;
            }

            AddMessage(theMessage, type);
        }

        /// <summary>
        /// Adds a message to the log
        /// </summary>
        /// <param name="msg">The message to log</param>
        /// <param name="type">The type of message, as a string. This is primarily so you can have "start" and "end" type logs.</param>
        public void AddMessage(string msg, string type)
        {
            // Requires Tree to be set. When the current node is null or the root, the message goes
            // to the top level whatever its type and becomes the current node, so the next message
            // nests under it.
            var node = new TransactionLogViewModel(new TransactionLog(msg));
            //We have no current node
            if (CurrentTransactionLogViewModel == null || CurrentTransactionLogViewModel == Tree.RootTransactionLogViewModel)
            {
                //This is a top level node
                Tree.RootTransactionLogViewModel.Children.Add(node);
                node.Parent = Tree.RootTransactionLogViewModel;

                CurrentTransactionLogViewModel = node;
            }
            else if (type == "start")
            {
                //start of an indentation level. We add this as a child, and advance to the next
                CurrentTransactionLogViewModel.Children.Add(node);
                node.Parent = CurrentTransactionLogViewModel;

                CurrentTransactionLogViewModel = node;
            }
            else if (type == "end")
            {
                //end of an indentation level. We add this as a child of the current node, and return to the parent
                CurrentTransactionLogViewModel.Children.Add(node);
                node.Parent = CurrentTransactionLogViewModel;

                // Top-level nodes have the root as Parent. Closing the outermost level returns to
                // the root, and the next message is placed at the top level again.
                CurrentTransactionLogViewModel = CurrentTransactionLogViewModel.Parent;
            }
            else if (string.IsNullOrEmpty(type))
            {
                //A blank type just adds to the tree in the current indentation level
                CurrentTransactionLogViewModel.Children.Add(node);
                node.Parent = CurrentTransactionLogViewModel;
            }
            else
            {
                // An unrecognized type drops the message. An ERROR node is added at the top level
                // and becomes the current node, so the following messages nest under it.
                var errorNode = new TransactionLogViewModel(new TransactionLog("ERROR"));
                Tree.RootTransactionLogViewModel.Children.Add(errorNode);
                CurrentTransactionLogViewModel = errorNode;
            }
        }

        private void AddRuleTime(Type key, double value)
        {
            // A rule class not seen before starts at this call's value.
            if (_aggregateRuleTimes.ContainsKey(key))
            {
                _aggregateRuleTimes[key] += value;
            }
            else
            {
                _aggregateRuleTimes[key] = value;
            }
            // The total grows with every call, so it equals the sum of all dictionary values since
            // the last reset.
            _totalRuleTime += value;
        }

        /// <summary>
        /// Gets the identifier a message names an element by: a connectable's or terminal's identifier, "null" for no
        /// element, else empty (as the older generation's copy of this logger, in 094, wrote it).
        /// </summary>
        private static string GetElementIdentifier(Element element)
        {
            if (element == null)
            {
                return "null";
            }
            return element is Connectable || element is Terminal ? ((Content)element).Identifier.ToString() : string.Empty;
        }

        private string CombineTypeAndId(string name, string id, Type type)
        {
            return name + ": id = " + id + ", type = " + PlatformSupport.PlatformGetTypeInfo(type).Name;
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event that is fired when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Helper method that checks to see if there are any registered property changed handlers and
        /// notifies the handlers that the property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
