/*
 * Declares removal of AMQP user, key and pillar data per minion.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
   public interface ISaltDataRemover
   {
      void RemoveAmqpUsersKeysPillars(IEnumerable<string> minionIds);
   }
}
