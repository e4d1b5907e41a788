using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Metadata for an exported rule.
	/// </summary>
	public interface IRuleInfo
	{
		/// <summary>
		/// The name of the model whose rules these are.
		/// </summary>
		string ModelName { get; }
	}
	
	/// <summary>
	/// Holds the rules run on transactions and switches them on and off.
	/// </summary>
	public interface IRuleRegistrar
	{
		/// <summary>
		/// Registers the rules that belong to the given model.
		/// </summary>
		void RegisterRulesForModel(IModel model);
	
		/// <summary>
		/// Registers a batch rule so that it is checked on each transaction processed, no matter what
		/// the data type or who owns it.
		/// </summary>
		/// <param name="rule">The rule to register.</param>
		void RegisterBatchRule(ModelBatchRule rule);
		
		/// <summary>
		/// Registers a rule that should run for the given instance, with possibly a constraint based on the a change
		/// to the given element or one of its parents.
		/// </summary>
		/// <param name="registeringElement">The element that wishes to be notified when a certain type of change
		/// occurs on a targeted element or one of its parents.  This can be null if changes to all objects
		/// of the given type are to kick off the rule.</param>
		/// <param name="instanceRuleType">The rule type fired</param>
		/// <param name="targetElement">The element whose child changes or itself as well, when a rule is kicked off.</param>
		/// <returns>An <see cref="InstanceRule"/> representing the rule created for return, cast to this type for the rule writer
		/// to add feedsOn or mutates tags.</returns>
		InstanceRule RegisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement);
		
	    /// <summary>
	    /// Unregisters a <see cref="InstanceRule"/> with the specified value.
	    /// </summary>
	    /// <param name="registeringElement">The registering element.</param>
	    /// <param name="instanceRuleType">Type of the instance rule.</param>
	    /// <param name="targetElement">The target element.</param>
	    void UnregisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement);

	    /// <summary>
		/// Registers a rule that kicks off when a new element is activated.
		/// </summary>
		/// <param name="touchRuleType">Type of the touch rule.</param>
		/// <param name="targetElement">The element to be affected by the rule.</param>
		TouchRule RegisterTouchRule(Type touchRuleType, Element targetElement);

		/// <summary>
		/// Unregisters a <see cref="TouchRule"/> with the specified value.
		/// </summary>
		/// <param name="touchRuleType">Type of the touch rule.</param>
		/// <param name="targetElement">The target element.</param>
		void UnregisterTouchRule(Type touchRuleType, Element targetElement);

		/// <summary>
		/// Gets a list of the active rulesets
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		List<Type> GetActiveRuleTypes();

		/// <summary>
		/// Disables this rule.
		/// </summary>
		/// <param name="ruleType">Type of the rule.</param>
		void DisableRule(Type ruleType);

		/// <summary>
		/// Enables this rule.
		/// </summary>
		/// <param name="ruleType">Type of the rule.</param>
		void EnableRule(Type ruleType);

		/// <summary>
		/// Disables all rules.
		/// </summary>
		void DisableAllRules();

		/// <summary>
		/// Enables all rules.
		/// </summary>
		void EnableAllRules();

		/// <summary>
		/// Processes the merged transaction item.
		/// </summary>
		/// <param name="item">The item.</param>
		void ProcessMergedTransactionItem(TransactionItem item);
	}
}
