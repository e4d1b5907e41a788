/*
 * Holds a single EventType, fixed at construction and exposed read-only through the EventType
 * property.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
   internal class VisaEventKey
   {
      private EventType _type;

      public VisaEventKey(EventType type)
      {
         _type = type;
      }

      public EventType EventType
      {
         get { return _type; }
      }
   }
}
