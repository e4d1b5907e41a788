/*
 * Converts qualified names to and from colon-separated text, so "a:b" splits into identifiers a
 * and b and joins back unchanged.
 */
using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	static class QualifiedNameExtensions
	{
		public static String ToClassicString(this QualifiedName name)
		{
			return string.Join(":", name.Identifiers);
		}

		public static QualifiedName ParseClassicQualifiedName(this string nameString)
		{
			return new QualifiedName(nameString.Split(':'));
		}
	}
}
