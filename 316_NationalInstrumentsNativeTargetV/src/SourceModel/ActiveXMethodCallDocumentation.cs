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
                // A real ActiveX method reports its own name; a non-method type gets an empty
                // name.
                if (_activeXMethodCall.ActiveXMethodType.IsActiveXMethod())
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
        /// Mirrors Name, so it is also empty for non-method types.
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
