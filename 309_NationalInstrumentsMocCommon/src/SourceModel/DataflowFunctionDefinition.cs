using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments;
using NationalInstruments.SourceModel;

using static NationalInstruments.SourceModel.CategorizedElementDefinitionInfo;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// This type is abstract, so only subclasses appear as elements.
	/// </summary>
	[NIElementInfo(
		Name = "NationalInstruments.MocCommon.SourceModel.DataflowFunctionDefinition_DisplayName",
		Description = "NationalInstruments.MocCommon.SourceModel.DataflowFunctionDefinition_Description",
		IsAbstract = true
	)]
	[NICategory(Category = CategorizedElementDefinitionCategories.ProgrammingModel)]
	public abstract class DataflowFunctionDefinition : FunctionDefinition
	{
		/// <summary>
		/// Initializes a new instance of the DataflowFunctionDefinition class.
		/// </summary>
		/// <param name="root">The RootDiagram in which this function is defined.</param>
		/// <param name="hasFrontPanel">True if this function has a front panel.</param>
		protected DataflowFunctionDefinition(RootDiagram root, bool hasFrontPanel)
			: base(root, hasFrontPanel)
		{
		}

		/// <summary>
		/// Visits the object using the specified visitor.
		/// </summary>
		/// <param name="visitor">An object that implements IElementVisitor.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// A visitor that knows dataflow functions gets the specific visit, and the base visit
			// is then skipped.
			var dataflowVisitor = visitor as IDataflowFunctionDefinitionVisitor;
			if (dataflowVisitor != null)
			{
				dataflowVisitor.VisitDataflowFunctionDefinition(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
