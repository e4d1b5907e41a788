using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using System.Xml.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
	/// <summary>
	/// This class is abstract type implementation for distribution
	/// output type. The individual distributions should derive from
	/// this abstract class and implement CreateOutputStrategy method.
	/// </summary>
	public abstract class DistributionOutputType : IDistributionOutputType
	{
		/// <summary>
		/// Creates a distribution output strategy that can be used by the <see cref="DistributionOutputStrategyFactory"/>.
		/// </summary>
		/// <param name="distributionOutput">Metadata service associated with the distribution output</param>
		/// <returns>Output Strategy connected to this distribution output</returns>
		public abstract NationalInstruments.MocCommon.Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput);

		/// <summary>
		/// Event handler to be invoked when this strategy is added to a distribution output.
		/// </summary>
		/// <param name="distributionOutput">Distribution output type service that has been associated with this distribution definition.</param>
		public virtual void Initialize(DistributionOutput distributionOutput)
		{
			// specific output strategy class should override and call base
		}

		/// <summary>
		/// Event handler to be invoked when this strategy is removed from a distribution output or discarded due to a undo operation.
		/// </summary>
		/// <param name="distributionOutput">Distribution output type service that has been disassociated with this distribution definition.</param>
		public virtual void Uninitialize(DistributionOutput distributionOutput)
		{
			// specific output strategy class should override and call base
		}

		/// <summary>
		/// Initializes the Definition if outputStrategy is not representing a Compiled Output Strategy
		/// </summary>
		/// <param name="distributionDefinition">Distribution Definition</param>
		/// <param name="isForNewDefinition">Specifies if the definition is newly created</param>
		public virtual void InitializeDefinition(DistributionDefinition distributionDefinition, bool isForNewDefinition)
		{
			// nothing to do
		}

		/// <summary>
		/// Exposes an attached property in the context of a distribution output that 
		/// enlists transactable attribute changes registered on this attached 
		/// property automatically.
		/// </summary>
		/// <param name="propertyName">Name of the property to expose</param>
		/// <param name="serializer">Property serializer</param>
		/// <param name="changedCallback">Changed callback</param>
		/// <param name="defaultValue">Default value</param>
		/// <param name="valueType">Type of the property value</param>
		/// <returns>The property symbol</returns>
		public static PropertySymbol ExposeEnlistedDistributionOutputProperty(XName propertyName,
			IElementPropertySerializer serializer, PropertyChangedCallback changedCallback,
			object defaultValue, Type valueType)
		{
			// Every property exposed this way is serialized, and changes go through the supplied
			// callback.
			return Element.ExposeEnlistedAttachedProperty(propertyName, serializer, changedCallback, defaultValue,
				valueType, PropertySymbolAttributes.Serialized);
		}

		/// <summary>
		/// Enlists a property changed notification and applies the property to the property storage.
		/// </summary>
		/// <param name="target">Distribution output subject to property change notification.</param>
		/// <param name="e">Property change event parameters.</param>
		public static void EnlistAttachedPropertyChanged(object target, PropertySymbolChangedEventArgs e)
		{
			// Targets that are not DistributionOutput instances are ignored, so for them the value
			// is not written to attached storage here.
			var distributionOutput = target as DistributionOutput;
			// Outputs not yet rooted have no transaction recruiter to use, so their changes are
			// not enlisted or stored through this path.
			if(distributionOutput != null && distributionOutput.Rooted)
			{
				// The new value is written to attached storage through the enlisted action rather
				// than directly, so undo and redo can replay it with the transaction's value.
				distributionOutput.TransactionRecruiter.EnlistPropertyItem(distributionOutput, e.Property.Name, e.OldValue, e.NewValue, 
					(s, _) => AttachedPropertyStorage.Instance.SetAttachedValue(e.Property, distributionOutput, s), TransactionHints.Semantic);
			}
		}
	}
}
