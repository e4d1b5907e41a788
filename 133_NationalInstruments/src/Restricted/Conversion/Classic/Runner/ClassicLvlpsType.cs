/*
 * Declares a file-type part for the ".lvlps" extension; it is exported under the ClassicFileType
 * contract as a single shared MEF part and takes the rest of its behaviour from UnusableFileType.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    [Export(typeof(ClassicFileType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClassicLvlpsType : UnusableFileType
    {
        /// <summary>
        ///  Gets the supported file extensions.
        /// </summary>
        /// <value>The supported file extensions.</value>
        public override IEnumerable<string> SupportedFileExtensions
        {
            get
            {
                // Only this one extension, dot included, is reported for the type.
                return ".lvlps".ToEnumerable();
            }
        }
    }
}
