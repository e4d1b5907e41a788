/*
 * ITransactionInfo stores these, then looks them up and removes them by the TagName string.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
	public interface ITag
	{
		string TagName { get; }
	}
}
