/*
 * Holds the state of one conversion wizard session: the event log, UI settings, background task,
 * wizard window and host configuration, plus the observable list of selected items that the wizard
 * binds to. The helpers fill the list when the wizard is built and assign the window when it is
 * created. The task is read when the window closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
   public sealed class ConversionInfo
   {
      private readonly ObservableCollection<ConversionItemInfo> _conversionItemInfoList = new ObservableCollection<ConversionItemInfo>();

      internal ConversionInfo(CoreEventLog log, ConversionUISettings userInterfaceSettings)
      {
         Log = log;
         UserInterfaceSettings = userInterfaceSettings;
      }

      public CoreEventLog Log { get; set; }
      internal ConversionUISettings UserInterfaceSettings { get; private set; }
      public ConversionBackgroundTask ConversionTask { get; set; }

      public Window ConversionWindow { get; set; }

      public ObservableCollection<ConversionItemInfo> ConversionItemInfoList
      {
         get { return _conversionItemInfoList; }
      }

      internal IHostConfiguration HostConfiguration { get; set; }

      /// <summary>
      /// Duplicates are skipped. Contains uses ConversionItemInfo's IEquatable Equals, so two items
      /// with equal name, icon source and path count as one.
      /// </summary>
      public void AddFileInfo(ConversionItemInfo conversionItemInfo)
      {
         if (!_conversionItemInfoList.Contains(conversionItemInfo))
         {
            _conversionItemInfoList.Add(conversionItemInfo);
         }
      }

      public void ClearFileInfoList()
      {
         _conversionItemInfoList.Clear();
      }

      public void Reset()
      {
         ClearFileInfoList();
      }
   }
}
