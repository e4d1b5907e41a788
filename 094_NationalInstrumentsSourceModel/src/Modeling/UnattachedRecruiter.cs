using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling {
    /// <summary>
    /// A recruiter for transactions that occur on elements outside of a model
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class UnattachedRecruiter : ITransactionRecruiter,IRuleRegistrar {
        /// <summary>
        /// Holds every recorded item in order, including rule registrations, until merged elsewhere
        /// or cleared.
        /// </summary>
        private List<TransactionItem> _items;

        /// <summary>
        /// Constructor
        /// </summary>
        public UnattachedRecruiter() {
            RecruiterType = RecruiterType.Unrooted;
            _items = new List<TransactionItem>();
        }

        /// <summary>
        /// The recruiter type
        /// </summary>
        public RecruiterType RecruiterType { get; private set; }

        /// <summary>
        /// Record a transaction item
        /// </summary>
        public void RecordTransaction(TransactionItem item) {
            _items.Add(item);
        }

        /// <summary>
        /// Merge another recruiter into the current list of submitted items
        /// </summary>
        public void MergeRecruiter(ITransactionRecruiter nestedRecruiter) {
            // Items are moved rather than copied: the nested recruiter's list is emptied
            // afterwards so they are not recorded twice; a null recruiter is ignored.
            if (nestedRecruiter != null) {
                foreach(var item in nestedRecruiter.Items) {
                    _items.Add(item);
                }
                nestedRecruiter.Items.Clear();
            }
        }

        /// <summary>
        /// The current list of items in the recruiter
        /// </summary>
        public IList<TransactionItem> Items {
            get { return _items; }
        }

        /// <summary>
        /// Register a rule defined internally within an element
        /// </summary>
        /// <returns>The rule registered, returns null for unrooted
        /// recruiters as rules are activated by attaching unrooted elements
        /// to an existing structure.</returns>
        public InstanceRule RegisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement )
        {
            // The registration is only recorded, so it can take effect once the element is
            // attached to a rooted structure; no rule instance exists yet.
            var ruleReg = new RuleTransactionItem(instanceRuleType, registeringElement, targetElement, RuleTransactionType.Register, TransactionHints.None, null);
            _items.Add(ruleReg);
            return null; //Can't create rules for unrooted elements
        }

        /// <summary>
        /// Unregister a rule
        /// </summary>
        public void UnregisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement)
        {
            // Only the first matching registration is removed, and the loop breaks right after
            // Remove because changing the list while still enumerating it would throw.
            foreach(var item in _items.Where(i => i is RuleTransactionItem)){
                var ruleItem = item as RuleTransactionItem;
                if(ruleItem.RegisteringElement == registeringElement 
                   && ruleItem.RuleTargetElement == targetElement
                   && ruleItem.RuleType == instanceRuleType){
                    
                    // Elements and types are compared by reference, so a registration matches only
                    // with the very same element and type objects.
                    _items.Remove(ruleItem);
                    break;
                }
            }
        }

        /// <summary>
        /// Register a touch rule
        /// </summary>
        public TouchRule RegisterTouchRule(Type touchRuleType, Element targetElement)
        {

            // A null registering element marks this entry as a touch rule, which is how
            // UnregisterTouchRule tells it apart from instance rules.
            var ruleReg = new RuleTransactionItem(touchRuleType, null, targetElement, RuleTransactionType.Register, TransactionHints.None, null);
            _items.Add(ruleReg);
            return null; //Can't create rules for unrooted elements
        }

        /// <summary>
        /// Unregister touch rule
        /// </summary>
        public void UnregisterTouchRule(Type touchRuleType, Element targetElement)
        {
            foreach(var item in _items.Where(i => i is RuleTransactionItem)){
                var ruleItem = item as RuleTransactionItem;
                // The null check keeps this from removing an instance rule that has the same
                // target and type.
                if(ruleItem.RegisteringElement == null 
                   && ruleItem.RuleTargetElement == targetElement
                   && ruleItem.RuleType == touchRuleType){
                    
                    _items.Remove(ruleItem);
                    break;
                }
            }
        }

        /// <summary>
        /// Register the rules of a model (not supported)
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public void RegisterRulesForModel(IModel model)
        {
            // Model-level rule operations need a rooted recruiter, so every batch and model rule
            // method here always throws rather than quietly doing nothing.
            throw new InvalidOperationException("Unattached recruiter does not handle registering model rules; first attach elements to SourceFile");
        }

        #region Batch Rule Methods (not supported)

        /// <summary>
        /// Get the set of currently active rules
        /// </summary>
        /// <returns>A list of currently active rule types</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public List<Type> GetActiveRuleTypes()
        {
            throw new InvalidOperationException("Unattached recruiter does not track active rules; first attach elements to SourceFile");
        }

        /// <summary>
        /// Disable a rule
        /// </summary>
        /// <param name="ruleType">The type to disable invokation of</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public void DisableRule(Type ruleType){
            throw new InvalidOperationException("Unattached recruiter does not track active rules and so cannot disable a rule; first attach elements to SourceFile");
        }

        /// <summary>
        /// Enable a rule (after it has been disabled)
        /// </summary>
        /// <param name="ruleType">The rule type to re-enable</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public void EnableRule(Type ruleType){
            throw new InvalidOperationException("Unattached recruiter does not track active rules an so cannot enable a rule; first attach elements to SourceFile");
        }

        /// <summary>
        /// Disable all rules
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public void DisableAllRules(){
            throw new InvalidOperationException("Unattached recruiter does not track active rules and so cannot disable all rules; first attach elements to SourceFile");
        }

        /// <summary>
        /// Enable all rules (no effect if they are already enabled or all were not disabled)
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public void EnableAllRules() {
            throw new InvalidOperationException("Unattached recruiter does not track active rules and so cannot enable all rules; first attach elements to SourceFile");
        }

        /// <summary>
        /// Register a batch rule
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        public void RegisterBatchRule(ModelBatchRule rule) {
            throw new InvalidOperationException("Unattached recruiter does not register batch rules; first attach elements to SourceFile");
        }
        #endregion


        /// <summary>
        /// Handles a merged transaction item, which will normally just have the parent graph invoke LocalMerge
        /// </summary>
        public void ProcessMergedTransactionItem(TransactionItem item) {
            //No-op
        }
    }

    /// <summary>
    /// A data structure to record a rule registrations in an unattached recruiter
    /// </summary>
    public class InstanceRuleRegistrationData {

        /// <summary>
        /// The instance rule's type 
        /// </summary>
        public Type RuleType { get; set; }

        /// <summary>
        /// The element doing the registering
        /// </summary>
        public Element RegisteringElement { get; set; }

        /// <summary>
        /// The target of the rule registration
        /// </summary>
        public Element TargetElement { get; set; }
    }

    /// <summary>
    /// A data structure to record a rule registrations in an unattached recruiter
    /// </summary>
    public class TouchRuleRegistrationData {

        /// <summary>
        /// The instance rule's type 
        /// </summary>
        public Type RuleType { get; set; }

        /// <summary>
        /// The target of the rule registration
        /// </summary>
        public Element TargetElement { get; set; }
    }
}
