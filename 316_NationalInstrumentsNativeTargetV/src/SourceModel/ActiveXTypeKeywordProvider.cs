using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Type keyword service provider for <see cref="ValriTor" />.
    /// </summary>
    [ExportTypeKeywordProvider("NI.ActiveX")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ActiveXTypeKeywordProvider : ITypeKeywordProvider
    {
        /// <summary>
        /// ActiveXTypeKeyword
        /// Keyword that marks ActiveX reference types.
        /// </summary>
        public const string ActiveXTypeKeyword = "ActiveX";

        /// <summary>
        /// Gets keywords for the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        public IEnumerable<BindingKeyword> GetKeywords(ValriTor type)
        {
            if (type.IsActiveXReference())
            {
                // The type library GUID and name are added along with the ActiveX keyword so
                // services can bind to a particular library as well as to ActiveX types in
                // general.
                return new BindingKeyword[] { new BindingKeyword(ActiveXTypeKeyword), 
                                              new BindingKeyword(type.GetTypeLibraryGuid().ToString()),
                                              new BindingKeyword(type.GetTypeLibraryName())
                                            };  
            }

            // Non-ActiveX types return null rather than an empty sequence.
            return null;
        }
    }
}
