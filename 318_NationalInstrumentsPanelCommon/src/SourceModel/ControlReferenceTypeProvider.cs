/*
 * Resolves the type of a control reference for a UI model. The constructor captures a
 * property-binding moderator, if the model provides one, and the model's proxy type information.
 * GetControlReferenceType asks the moderator first for the given binding behavior, then falls back
 * to the stored proxy type, then to ValriTor.Unset.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
   internal sealed class ControlReferenceTypeProvider : IControlReferenceTypeProvider
   {
      private readonly PropertyTypeModerator _propertyTypeModerator;
      private readonly ControlReferenceProxyTypeInformation _proxyTypeInformation;

      /// <summary>
      /// Root panels get the name "Panel Reference"; every other model gets "Control Reference".
      /// </summary>
      public ControlReferenceTypeProvider(UIModel controlModel) : this(controlModel, controlModel is IRootPanel ? "Panel Reference" : "Control Reference")
      {
      }

      public ControlReferenceTypeProvider(UIModel controlModel, string controlReferenceName)
      {
         ControlReferenceName = controlReferenceName;
         _propertyTypeModerator = (controlModel as IProvidePropertyBindingBehavior)?.CreateModerator();
         _proxyTypeInformation = controlModel.GetProxyInformation();
      }

      public string ControlReferenceName { get; }

      public ValriTor GetControlReferenceType(PropertyBindingBehavior bindingBehavior)
      {
         if (_propertyTypeModerator != null)
         {
            return _propertyTypeModerator.GetControlReferenceProxyInformation(bindingBehavior).ProxyValriTor;
         }
         // Unset is returned when the model had neither a moderator nor proxy information.
         return _proxyTypeInformation?.ProxyValriTor ?? ValriTor.Unset;
      }
   }
}
