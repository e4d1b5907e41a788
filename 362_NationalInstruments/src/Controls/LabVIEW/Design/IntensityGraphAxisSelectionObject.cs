/*
 * Wraps an intensity graph's source model so an editor can pick one of its two axes and flip where
 * that axis sits. The constructor resolves the horizontal and vertical axis references once and
 * selects the horizontal axis. SelectAxis replaces SelectedAxis with a fresh wrapper and raises
 * PropertyChanged for it. SwapCommand toggles the selected axis's Location between Start and End
 * inside a transaction on the graph.
 */
using System;

using NationalInstruments.Controls.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling.Proxied;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.Controls.LabVIEW.FrontPanelRuntime;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.PropertyEditing;
using NationalInstruments.LabVIEW.VI.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
[CLSCompliant(false)]
public class IntensityGraphAxisSelectionObject : System.ComponentModel.INotifyPropertyChanged
   {

      #region Property Identifiers
      /// <summary>
      /// Names looked up on the graph model to find its two axis references, and on an axis model
      /// to write its Location.
      /// </summary>
      private static PropertyIdentifier _hAxisPropIdentifier = new PropertyIdentifier("HorizontalAxis");
      private static PropertyIdentifier _vAxisPropIdentifier = new PropertyIdentifier("VerticalAxis");
      private static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
      #endregion

      #region Instance data
      /// <summary>
      /// Replaced with a new wrapper on every selection rather than retargeted, so bindings see a
      /// new object each time.
      /// </summary>
      private IntensityGraphAxisDataModel _selectedAxis;

      //Reference to the graph.
      private XamlElement _graphModel;
      //Reference to the XAxis
      private XamlElement _xAxisModel;
      //Reference to the YAxis.
      private XamlElement _yAxisModel;
      SimpleCommand _swapCommand;
      
      #endregion



      #region Constructors

      public IntensityGraphAxisSelectionObject(XamlElement graphModel)
      {
         _graphModel = graphModel;
         // The axes are resolved only here, so later changes to the graph's axis references are
         // not seen by this object.
         _xAxisModel = _graphModel.GetReferenceProperty(_hAxisPropIdentifier, true);
         _yAxisModel = _graphModel.GetReferenceProperty(_vAxisPropIdentifier, true);
         SelectedAxis = new IntensityGraphAxisDataModel(_xAxisModel);
      }


      #endregion Constructors


      #region Public Properties

      public IntensityGraphAxisDataModel SelectedAxis
      {
         get
         {
            return _selectedAxis;
         }

         set
         {
            _selectedAxis = value;
            RaisePropertyChanged("SelectedAxis");
         }
      }

      #endregion Public Properties

      #region Methods
      public void SelectAxis(AxisSelection axis)
      {
         // Any value other than XAxis or YAxis leaves the selection unchanged. Reselecting the
         // same axis still builds a new wrapper and raises the event.
         switch (axis)
         {
            case AxisSelection.XAxis:
               SelectedAxis = new IntensityGraphAxisDataModel(_xAxisModel);
               break;
            case AxisSelection.YAxis:
               SelectedAxis = new IntensityGraphAxisDataModel(_yAxisModel);
               break;
         }
      }

      public System.Windows.Input.ICommand SwapCommand
      {
         get
         {
            if (_swapCommand == null)
            {
               // Built on first access and reused afterwards; it can always execute.
               _swapCommand = new SimpleCommand(c => true, c => SwapAxisLocation());
            }

            return _swapCommand;
         }
      }

      private void SwapAxisLocation()
      {
         XamlElement axisModel = SelectedAxis.Model;
         // The current location is read from the runtime axis object, while the new value is
         // written through the source model.
         DoubleAxis doubleAxis = axisModel.ProxiedObject as DoubleAxis;


         // The property write is grouped under one named transaction on the graph's manager and
         // committed at the end.
         using (NationalInstruments.SourceModel.Modeling.IActiveTransaction tran = 
                _graphModel.TransactionManager.BeginTransaction("Begin transaction for changing axis location"))
         {
            // End becomes Start; Start or any other value becomes End.
            if (doubleAxis.Location == RelativeLocation.End)
            {
               axisModel.SetValueProperty(_locationPropIdentifier, RelativeLocation.Start); 
            }
            else
            {
               axisModel.SetValueProperty(_locationPropIdentifier, RelativeLocation.End);
            }

            // commit the transactions here
            tran.Commit();
         }
      }
      #endregion

      #region INotifyPropertyChanged Members

      public event PropertyChangedEventHandler PropertyChanged;
      private void RaisePropertyChanged(string propertyName)
      {
         if (PropertyChanged != null)
         {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
         }
      }
      #endregion
   }

}
