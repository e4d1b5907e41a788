using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.App
{
	/// <summary>
	/// Written new: the app's <see cref="IX3VIDependencyCreator"/>, which 128's data-log data service and vertical axes import
	/// and nothing in the tree exported. A new program (<c>prefix</c> and the program extension, made unique in the project)
	/// is added under the envoy of the caller's file, so it is saved beside it in the project's folder; a persistent one
	/// gets a <see cref="VIDependency"/> of that name among the caller's children (an attached dependency keeps its
	/// program persistent, so a program that is not persistent gets none).
	/// </summary>
	[Export(typeof(IX3VIDependencyCreator))]
	public class X3VIDependencyCreator : IX3VIDependencyCreator
	{
		public string CreateNewX3VI(Element forWho, string prefix, bool persistent)
		{
			Envoy owner = forWho.File.Envoy;
			SourceFileReference reference;
			using (var transaction = owner.Project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction
				? owner.Project.TransactionManager.BeginTransaction("Create X3 VI dependency", TransactionPurpose.NonUser)
				: null)
			{
				reference = owner.AddNewSourceFileReference(VirtualInstrument.VIDocumentTypeIdentifier, new QualifiedName(prefix + FileExtensions.Program), persistent);
				transaction.CheckNullCommit();
			}
			string name = reference.Name.ToString();
			if (persistent)
			{
				forWho.Children.Add(new VIDependency { Name = new QualifiedName(name) });
			}
			return name;
		}

		public void DestroyX3VI(Element forWho, string fileName)
		{
			var dependency = forWho.Children.OfType<VIDependency>().FirstOrDefault(t => t.Name.ToString().Equals(fileName, StringComparison.Ordinal));
			if (dependency != null)
			{
				forWho.Children.Remove(dependency);
			}
			var reference = forWho.File.Envoy.Project.GetDescendantsBreadthFirst().OfType<SourceFileReference>()
				.FirstOrDefault(t => t.Name.ToString().Equals(fileName, StringComparison.Ordinal));
			if (reference != null)
			{
				reference.RemoveFromProject();
			}
		}
	}
}
