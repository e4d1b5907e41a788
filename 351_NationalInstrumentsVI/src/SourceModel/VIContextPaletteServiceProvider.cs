/*
 * Answers context-palette queries for a data type by mapping the type to palette category
 * identifiers. Any service type other than IContextPaletteItemsProvider gets an empty result. The
 * type tests form one else-if chain, so a type matching several tests gets only the earliest
 * branch's categories. A type that matches no branch also gets an empty result rather than a
 * provider with no categories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Implements a type service provider fot the LabVIEW context palette.
   /// </summary>
   [ExportTypeServiceProvider(typeof(IContextPaletteItemsProvider))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [RequiredKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
   public class VIContextPaletteServiceProvider : ITypeServiceProvider
   {
      /// <summary>
      /// Compared with a refnum's UDR namespace to select the DAQmx category.
      /// </summary>
      public const string TypeDAQ = "NIDAQ";
      /// <summary>
      /// Queries service to return the object of the requested service type.
      /// </summary>
      /// <typeparam name="T">The type of the service requested.</typeparam>
      /// <param name="type">The <see cref="ValriTor"/> type.</param>
      /// <returns>The <see cref="QueryResult{T}"/> object.</returns>
      public QueryResult<T> QueryService<T>(ValriTor type) where T : class
      {
         // Any other requested service type falls through to an empty result.
         if (typeof(T) == typeof(IContextPaletteItemsProvider))
         {
            return QueryForContextPaletteItems<T>(type);
         }

         return new QueryResult<T>();
      }

      private QueryResult<T> QueryForContextPaletteItems<T>(ValriTor type) where T : class
      {
         var categories = new List<string>();

         // Because each test is reached only if all earlier ones failed, moving a branch changes
         // the category of any type that satisfies more than one test.
         if (type.IsString())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.String");
         }
         else if (type.IsNumeric())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Numeric");
         }
         else if (type.IsBoolean())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Boolean");
         }
         else if (type.IsArray())
         {
            categories.Add("D_Array");
         }
         else if (type.IsAnalogWaveform())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.AnalogWaveform");
         }
         else if (type.IsDigitalWaveform() || type.IsDigitalTable())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.DigitalWaveform");
         }
         else if (type.IsTimestamp())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Timestamp");
         }
         else if (type.IsPath())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Path");
         }
         else if(type.IsVariant())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Variant");
         }
         else if (type.IsError())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Error");
         }
         else if (type.IsControlReference())
         {
            // Control references are the only branch that yields two categories.
            categories.Add("PropertyNode");
            categories.Add("NI.LabVIEW.VI:PaletteCategory.PanelManipulation");
         }
         else if (type.IsQueue())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Queue");
         }
         else if (type.IsNotifier())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.Notifier");
         }
         else if (type.IsDataValueReference() || type.IsExternalDataValueReference())
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.DataValueReference");
         }
         else if(type.EqualsWithoutModifiers(VITypes.ByteStreamFileRefnum))
         {
            categories.Add("NI.LabVIEW.VI:PaletteCategory.FileIO");
         } 
         else if (type.EqualsWithoutModifiers(VITypes.TDMSFileRefnum))
         {
            categories.Add("TDMS");
         }
         else if (type.HasRefnumUdrNamespaceAttribute())
         {
            // A refnum with a UDR namespace other than TypeDAQ adds nothing, and the chain stops
            // here, so such a type is never tested as a cluster.
            if (type.GetRefnumUdrNamespace() == VIContextPaletteServiceProvider.TypeDAQ)
            {
               categories.Add("NI.DAQmx:PaletteCategory.DAQmx");
            }
         }
         else if (type.IsCluster())
         {
            categories.Add("D_Cluster");
         }

         // An empty list means no branch matched, which gives an empty result instead of an empty
         // provider.
         if (categories.Any())
         {
            return new QueryResult<T>(
               new ContextPaletteItemsProvider(categories) as T);
         }

         return new QueryResult<T>();
      }
   }
}
