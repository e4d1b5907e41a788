/*
 * Configure runs every configurer service that the content exposes, in the reverse of the order
 * QueryService returns them, and each one applies its own ConfigureCore to the same searchable.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;


namespace NationalInstruments.Restricted.SourceModel
{
   internal abstract class SystemModelSearchableConfigurer
   {
      public static void Configure(ISearchable searchable, ISystemModelContent content)
      {
         foreach(var systemModelUserDefindTextConfigurer in content.QueryService<SystemModelSearchableConfigurer>().Reverse()) 
         {
            systemModelUserDefindTextConfigurer.ConfigureCore(searchable, content);
         }
      }

      protected abstract void ConfigureCore(ISearchable searchable, ISystemModelContent content);
   }
}
