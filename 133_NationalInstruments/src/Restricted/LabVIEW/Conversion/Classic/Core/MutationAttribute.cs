/*
 * Attribute naming a mutator to run on objects of the marked class; several may be stacked, and
 * subclasses inherit them.
 */
using System;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
	public class MutationAttribute : Attribute
	{
		public string MutatorName { get; private set; }

		public MutationAttribute(string mutatorName)
		{
			MutatorName = mutatorName;
		}
	}
}
