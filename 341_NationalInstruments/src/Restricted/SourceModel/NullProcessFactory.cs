/*
 * Provides a single shared process factory that adopts nothing: it offers no catalog items and
 * refuses every child, while still reporting a cardinality of Many.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
   internal class NullProcessFactory : IProcessFactory
   {
      /// <summary>
      /// The private constructor keeps Instance as the only object.
      /// </summary>
      private NullProcessFactory()
      {
         
      }

      private static readonly NullProcessFactory _singletonInstance = new NullProcessFactory();
      public static IProcessFactory Instance
      {
         get { return _singletonInstance; }
      }

      public IEnumerable<XName> AdoptableCatalogItems(IProcess parentProcess)
      {
         return Enumerable.Empty<XName>();
      }

      public bool CanAdopt(IProcess parentProcess, IProcess childProcess)
      {
         return false;
      }

      public Cardinality Cardinality
      {
         get { return Cardinality.Many; }
      }
   }
}
