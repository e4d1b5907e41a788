using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    public class ActiveXMethodCallDocumentation : IDocumentation
    {
        private ActiveXMethodCall _activeXMethodCall;

        public ActiveXMethodCallDocumentation(ActiveXMethodCall activeXMethodCall)
        {
            this._activeXMethodCall = activeXMethodCall;
        }

        public string Name
        {
            get
            {
                // A real ActiveX method gets an empty name; only a non-method type reports its own
                // name.
                if (!(_activeXMethodCall.ActiveXMethodType.IsActiveXMethod()))
                {
                    return _activeXMethodCall.ActiveXMethodType.GetName();
                }
                return string.Empty;
            }
        }

        public string Description
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Mirrors Name, so it is also empty for real ActiveX methods.
        /// </summary>
        public string InstanceName
        {
            get
            {
                return Name;
            }
        }
    }
}
