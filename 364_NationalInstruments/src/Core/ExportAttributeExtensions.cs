using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    ///  Provides extension methods for the <see cref="ExportAttribute"/> class.
    /// </summary>
    public static class ExportAttributeExtensions
    {
        /// <summary>
        /// Extension method which returns the export name to export a class with Export attribute.
        /// </summary>
        /// <param name="type">The type on which to operate.</param>
        /// <returns>The export name to export a class with an export attribute.</returns>
        public static string GetExportName(this Type type)
        {
            // Type.ToString gives the full name, including namespace and generic arguments, so a
            // generic type yields names such as "List`1[System.Int32]".
            return type.ToString();
        }
    }
}
