using System.Linq;
using Comparison = NationalInstruments.Restricted.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;
using MocSourceModel = NationalInstruments.MocCommon.SourceModel;
using System;
using CompareEngineResource = NationalInstruments.Restricted.Comparison.CompareEngine.Resources;

using NationalInstruments.Comparison;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{		    
	/// <summary>
	/// This class inherits from the <see cref="LiteralWrapper"/> class.
	/// </summary>
	public class ArrayLiteralWrapper : LiteralWrapper
	{
		/// <summary>
		/// Instantiates an instance of <see cref="ArrayLiteralWrapper"/> with the given <see cref="NationalInstruments.MocCommon.SourceModel.ArrayLiteral"/>.
		/// </summary>
		/// <param name="arrayLiteral">The `NationalInstruments.MocCommon.SourceModel.ArrayLiteral` instance used to instantiate the ArrayLiteralWrapper.</param>
		/// <param name="ownerWrapper">The owner ContentWrapper instance</param>
		public ArrayLiteralWrapper(MocSourceModel.ArrayLiteral arrayLiteral, ContentWrapper ownerWrapper)
			: base(arrayLiteral, ownerWrapper)
		{
		}

		/// <summary>
		/// Cast <see cref="LiteralWrapper.Content"/> to <see cref="NationalInstruments.MocCommon.SourceModel.ArrayLiteral"/>
		/// </summary>
		public MocSourceModel.ArrayLiteral SpecificArrayLiteral
		{
			get { return (MocSourceModel.ArrayLiteral)Content; }
		}

		/// <summary>
		/// Diff results should not be populated on non-function elements of array constants because they cannot be selected in the source distribution.
		/// </summary>
		/// <param name="target">The updated model to compare against.</param>
		/// <param name="matchResult">The match to compare with.</param>
		/// <param name="compareResult">The result of the compare, to be customized by derived compare classes.</param>
		protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
		{
			// The base must run first, because the removals below can only act on differences it
			// has already put into compareResult.
			base.CustomizeCompareResult(target, matchResult, compareResult);

			var arrayElement = SpecificArrayLiteral.ArrayElement;
			// Only the child result whose source is the array element itself is pruned. If there
			// is no such child, or it is not a CompareResultModified, the cast yields null and
			// nothing is removed.
			RemoveDataAndPositionResultsRecursive(compareResult.ChildResults.FirstOrDefault(x => x.Source.Element == arrayElement) as CompareResultModified);
		}

		private static void RemoveDataAndPositionResultsRecursive(CompareResultModified compareResult)
		{
			// A null here can only come from the top-level call. OfType already drops null and
			// non-modified children during recursion.
			if (compareResult is null)
			{
				return;
			}

			// Data and position differences are removed at every level below the array element,
			// including nested elements. Other kinds of difference stay.
			compareResult.RemoveDifference(MocSourceModel.Literal.DataPropertySymbol);
			compareResult.RemoveDifference(ContentWrapper.PositionPropertySymbol);

			// Child results of any other type are skipped, so their differences, and those of
			// their descendants, are kept.
			foreach (var childResult in compareResult.ChildResults.OfType<CompareResultModified>())
			{
				RemoveDataAndPositionResultsRecursive(childResult);
			}
		}
	}
}
