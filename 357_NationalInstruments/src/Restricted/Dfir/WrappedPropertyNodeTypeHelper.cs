using System.Linq;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
namespace NationalInstruments.Restricted.Dfir
{
	///<summary>
	/// This class is used from Distilled to GAutomation to gain information about filters and whether
	/// SimplePropertyNode is supported for a given type.
	/// </summary>
	public class WrappedPropertyNodeTypeBehaviorProvider : NationalInstruments.Dfir.IPropertyNodeTypeHelperProvider
	{
		/// <summary>
		/// Adapts a behavior provider to the helper-provider interface; the behavior it returns is
		/// handed back as the helper.
		/// </summary>
		private readonly NationalInstruments.Dfir.IPropertyNodeTypeBehaviorProvider _behaviorProvider;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="behaviorProvider"></param>
		public WrappedPropertyNodeTypeBehaviorProvider(NationalInstruments.Dfir.IPropertyNodeTypeBehaviorProvider behaviorProvider)
		{
			_behaviorProvider = behaviorProvider;
		}

		/// <inheritdoc/>
		public NationalInstruments.Dfir.IPropertyNodeTypeHelper GetTypeHelper(NationalInstruments.DataTypes.ValriTor type)
		{
			// This works only because the object GetTypeBehavior returns is assignable to
			// IPropertyNodeTypeHelper, as the return type requires.
			return _behaviorProvider.GetTypeBehavior(type);
		}
	}

	/// <summary>
	/// This class is used from Distilled to GAutomation to gain information about filters and whether
	/// SimplePropertyNode is supported for a given type.
	/// </summary>
	public class WrappedPropertyNodeTypeHelper : NationalInstruments.Dfir.IPropertyNodeTypeBehavior, NationalInstruments.Dfir.IPropertyNodeTypeHelper
	{
		/// <summary>
		/// Every call except GetPreferredTerminalDirection is forwarded unchanged to this helper.
		/// </summary>
		private readonly NationalInstruments.Dfir.IPropertyNodeTypeHelper _helper;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="helper"></param>
		public WrappedPropertyNodeTypeHelper(NationalInstruments.Dfir.IPropertyNodeTypeHelper helper)
		{
			_helper = helper;
		}

		///<inheritdoc/>
		public bool HandlesType(NationalInstruments.DataTypes.ValriTor type)
		{
			return _helper.HandlesType(type);
		}

		///<inheritdoc/>
		public IEnumerable<NationalInstruments.Dfir.IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
		{
			return _helper.GetFilters(type, allFilters);
		}

		///<inheritdoc/>
		public NationalInstruments.Dfir.IPropertyNodeFilter GetDefaultFilter(ValriTor type)
		{
			return _helper.GetDefaultFilter(type);
		}

		/// <summary>
		/// Always returns Read/Write as preferred terminal direction.
		/// </summary>
		/// <param name="propertyItem"></param>
		/// <param name="instanceDataType"></param>
		/// <returns></returns>
		public NIFieldAccessPolicies GetPreferredTerminalDirection(NationalInstruments.Dfir.PropertyItem propertyItem,
			NationalInstruments.DataTypes.ValriTor instanceDataType)
		{
			// The wrapped helper is never consulted here; every property and type gets ReadWrite.
			return NIFieldAccessPolicies.ReadWrite;
		}
	}

	/// <summary>
	/// Exposes a property node type helper provider as a property node type behavior provider.
	/// </summary>
	public class WrappedPropertyNodeTypeHelperProvider : NationalInstruments.Dfir.IPropertyNodeTypeBehaviorProvider
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="helperProvider"></param>
		public WrappedPropertyNodeTypeHelperProvider(NationalInstruments.Dfir.IPropertyNodeTypeHelperProvider helperProvider)
		{
			HelperProvider = helperProvider;
		}

		/// <summary>
		/// Gets the wrapped helper provider.
		/// </summary>
		public NationalInstruments.Dfir.IPropertyNodeTypeHelperProvider HelperProvider { get; private set; }

		///<inheritdoc/>
		public NationalInstruments.Dfir.IPropertyNodeTypeBehavior GetTypeBehavior(ValriTor type)
		{
			// A new wrapper is made on every call, so callers cannot rely on getting the same
			// instance twice for one type.
			return new WrappedPropertyNodeTypeHelper(HelperProvider.GetTypeHelper(type));
		}
	}
}
