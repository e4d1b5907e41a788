using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// The connector pane fields are marked NonSerialized, yet GetObjectData writes each of them
    /// explicitly under its own key; the deserialization constructor must read the same keys back.
    /// </summary>
    [Serializable]
    public class NativeCompileSignature : CompileSignature, IEquatable<NativeCompileSignature>, ISignatureWithClassRuntimeNameMapping
    {
        /// <summary>Connector Pane Settings</summary>
        [NonSerialized]
        private readonly ConnectorPaneSettings _connectorPaneSettings;
        /// <summary>Blank array to mean that all options must use default</summary>
        [NonSerialized]
        private readonly uint[] _parameterSettings;
        /// <summary>Connector Pane Checksum</summary>
        private readonly int _connectorPaneChecksum;
        /// <summary>Names of the connector pane terminals when the system calls this VI.</summary>
        [NonSerialized]
        private readonly string[] _nativeParameterNames;
        /// <summary>This is the class runtime name mapping that is used to resolve class names when calling this VI as a member function method on a dataspace.</summary>
        [NonSerialized]
        private readonly ClassRuntimeNameMapping _compileSignatureClassRuntimeNameMapping;

        /// <summary>
        /// Construct a native compile signature
        /// </summary>
        //Suppress "CA1800: Do not cast unnecessarily." We're going to cast 'parameterSettings' in so many cases
        //that it would be too laborious to write '?? new uint[0]' by hand for each case.
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public NativeCompileSignature(CompilableDefinitionName functionName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, ThreadAffinity threadAffinity, bool shouldAlwaysInline,
            bool mayWantToInline, ExecutionPriority priority, CallingConvention callingConvention, ConnectorPaneSettings connectorPaneSettings,
            uint[] parameterSettings, IEnumerable<string> nativeParameterNames, int connectorPaneChecksum, ClassRuntimeNameMapping classRuntimeNameMapping)
            : base(functionName,
                     parameters,
                     declaringType,
                     reentrancy,
                     isYielding,
                     isFunctional,
                     threadAffinity,
                     shouldAlwaysInline,
                     mayWantToInline,
                     priority,
                     callingConvention)
        {
            // This fixes an issue on VenStudio 6668, however it lets the problem through and will not properly
            // make a native VI.  As specified in the comments, parameters need to actually be a thing.  Previously
            // this Validating was happening in the "GetCompileSignatureForSink" (private) function, and by
            // that point it was too late to be able to get a/the problem case.  By making this a public
            // constructor, then we'll have a far better repro case.
            Verifier.VerifyArgumentIsNotNull(parameters, "parameters");

            _connectorPaneSettings = connectorPaneSettings;
            // A null settings array becomes empty so every reader can index and zip it without
            // null checks; an empty array means every parameter takes its default settings.
            _parameterSettings = parameterSettings ?? new uint[0];
            // The names are copied into a private array, so later changes to the caller's sequence
            // never reach this signature; a null sequence throws here.
            _nativeParameterNames = nativeParameterNames.ToArray();
            _connectorPaneChecksum = connectorPaneChecksum;
            // The mapping is copied rather than shared, so callers cannot alter it after
            // construction and change equality or the hash code.
            _compileSignatureClassRuntimeNameMapping = new ClassRuntimeNameMapping(classRuntimeNameMapping);
            // Runs last because it reads the parameters and the settings assigned above, and
            // ToString in its error message needs every field set.
            ValidateSlicing();
        }

        /// <summary>
        /// Construct a native compile signature
        /// </summary>
        /// <param name="functionName">The function name.</param>
        /// <param name="parameters">Connector pane parameters.</param>
        /// <param name="reentrancy">The reentrancy type of the function (reentrant, non-reentrant, etc.).</param>
        /// <param name="isYielding">True if the function yields as needed.</param>
        /// <param name="isFunctional">True if the function is functional.</param>
        /// <param name="threadAffinity">The thread affinity of the function (determines if this function must be run on a specific thread).</param>
        /// <param name="shouldAlwaysInline">True if the function should always be inlined.</param>
        /// <param name="mayWantToInline">True if the function may want to be inlined.</param>
        /// <param name="priority"></param>
        /// <param name="callingConvention">Calling Convention (e.g. CDECL, STDCALL) that the function was compiled with</param>
        /// <param name="connectorPaneSettings">Connector Pane Settings</param>
        /// <param name="parameterSettings">Connector pane Parameter settings</param>
        /// <param name="nativeParameterNames">Native Names to give the parameters</param>
        /// <param name="classRuntimeNameMapping">Class to runtime name mapping.</param>
        public NativeCompileSignature(CompilableDefinitionName functionName, IEnumerable<CompileSignatureParameter> parameters,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, ThreadAffinity threadAffinity, bool shouldAlwaysInline, bool mayWantToInline, ExecutionPriority priority,
            CallingConvention callingConvention, ConnectorPaneSettings connectorPaneSettings, uint[] parameterSettings, IEnumerable<string> nativeParameterNames,
            int connectorPaneChecksum, ClassRuntimeNameMapping classRuntimeNameMapping)
            : this(functionName, parameters, ValriTor.Unset, reentrancy, isYielding, isFunctional, threadAffinity, shouldAlwaysInline,
                  mayWantToInline, priority, callingConvention, connectorPaneSettings, parameterSettings, nativeParameterNames, connectorPaneChecksum, classRuntimeNameMapping)
        {
        }

        /// <summary>
        /// Construct a native compile signature
        /// </summary>
        /// <param name="functionName">The function name.</param>
        /// <param name="parameters">Connector pane parameters.</param>
        /// <param name="reentrancy">The reentrancy type of the function (reentrant, non-reentrant, etc.).</param>
        /// <param name="isYielding">True if the function yields as needed.</param>
        /// <param name="isFunctional">True if the function is functional.</param>
        /// <param name="threadAffinity">The thread affinity of the function (determines if this function must be run on a specific thread).</param>
        /// <param name="shouldAlwaysInline">True if the function should always be inlined.</param>
        /// <param name="mayWantToInline">True if the function may want to be inlined.</param>
        /// <param name="priority"></param>
        /// <param name="callingConvention">Calling Convention (e.g. CDECL, STDCALL) that the function was compiled with</param>
        /// <param name="connectorPaneSettings">Connector Pane Settings</param>
        /// <param name="parameterSettings">Connector pane Parameter settings</param>
        /// <param name="nativeParameterNames">Native Names to give the parameters</param>
        /// <param name="classRuntimeNameMapping">Class to runtime name mapping.</param>
        public NativeCompileSignature(CompilableDefinitionName functionName, IEnumerable<CompileSignatureParameter> parameters,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, ThreadAffinity threadAffinity, bool shouldAlwaysInline, bool mayWantToInline, ExecutionPriority priority,
            CallingConvention callingConvention, uint connectorPaneSettings, uint[] parameterSettings, IEnumerable<string> nativeParameterNames,
            int connectorPaneChecksum, ClassRuntimeNameMapping classRuntimeNameMapping)
            : this(functionName, parameters, ValriTor.Unset, reentrancy, isYielding, isFunctional, threadAffinity, shouldAlwaysInline,
                mayWantToInline, priority, callingConvention, new ConnectorPaneSettings(connectorPaneSettings), parameterSettings, nativeParameterNames,
                connectorPaneChecksum, classRuntimeNameMapping)
        {
        }

        /// <summary>
        /// Construct a native compile signature
        /// </summary>
        /// <param name="functionName">The function name.</param>
        /// <param name="parameters">Connector pane parameters.</param>
        /// <param name="declaringType">The declaring type of the class</param>
        /// <param name="reentrancy">The reentrancy type of the function (reentrant, non-reentrant, etc.).</param>
        /// <param name="isYielding">True if the function yields as needed.</param>
        /// <param name="isFunctional">True if the function is functional.</param>
        /// <param name="threadAffinity">The thread affinity of the function (determines if this function must be run on a specific thread).</param>
        /// <param name="shouldAlwaysInline">True if the function should always be inlined.</param>
        /// <param name="mayWantToInline">True if the function may want to be inlined.</param>
        /// <param name="priority"></param>
        /// <param name="callingConvention">Calling Convention (e.g. CDECL, STDCALL) that the function was compiled with</param>
        /// <param name="connectorPaneSettings">Connector Pane Settings</param>
        /// <param name="parameterSettings">Connector pane Parameter settings</param>
        /// <param name="nativeParameterNames">Native Names to give the parameters</param>
        /// <param name="classRuntimeNameMapping">Class to runtime name mapping.</param>
        public NativeCompileSignature(CompilableDefinitionName functionName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, ThreadAffinity threadAffinity, bool shouldAlwaysInline, bool mayWantToInline, ExecutionPriority priority,
            CallingConvention callingConvention, uint connectorPaneSettings, uint[] parameterSettings, IEnumerable<string> nativeParameterNames,
            int connectorPaneChecksum, ClassRuntimeNameMapping classRuntimeNameMapping)
            : this(functionName, parameters, declaringType, reentrancy, isYielding, isFunctional, threadAffinity, shouldAlwaysInline,
                mayWantToInline, priority, callingConvention, new ConnectorPaneSettings(connectorPaneSettings), parameterSettings, nativeParameterNames,
                connectorPaneChecksum, classRuntimeNameMapping)
        {
        }

        /// <summary>
        /// Construct a native compile signature
        /// </summary>
        /// <param name="functionName">The function name.</param>
        /// <param name="parameters">Connector pane parameters.</param>
        /// <param name="priority"></param>
        /// <param name="reentrancy">The reentrancy type of the function (reentrant, non-reentrant, etc.).</param>
        /// <param name="isYielding">True if the function yields as needed.</param>
        /// <param name="isFunctional">True if the function is functional.</param>
        /// <param name="threadAffinity">The thread affinity of the function (determines if this function must be run on a specific thread).</param>
        /// <param name="shouldAlwaysInline">True if the function should always be inlined.</param>
        /// <param name="mayWantToInline">True if the function may want to be inlined.</param>
        /// <param name="callingConvention">Calling Convention (e.g. CDECL, STDCALL) that the function was compiled with</param>
        /// <param name="nativeParameterNames">Native Names to give the parameters</param>
        /// <param name="classRuntimeNameMapping">Class to runtime name mapping.</param>
        public NativeCompileSignature(CompilableDefinitionName functionName, IEnumerable<CompileSignatureParameter> parameters,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, ThreadAffinity threadAffinity, bool shouldAlwaysInline, bool mayWantToInline,
            ExecutionPriority priority, CallingConvention callingConvention, IEnumerable<string> nativeParameterNames, ClassRuntimeNameMapping classRuntimeNameMapping)
            : this(functionName, parameters, ValriTor.Unset, reentrancy, isYielding, isFunctional, threadAffinity, shouldAlwaysInline,
                mayWantToInline, priority, callingConvention, 512u, null, nativeParameterNames, 0, classRuntimeNameMapping)
        {
        }

        /// <summary>
        /// Construct a native compile signature
        /// </summary>
        /// <param name="functionName">The function name.</param>
        /// <param name="parameters">Connector pane parameters.</param>
        /// <param name="priority"></param>
        /// <param name="reentrancy">The reentrancy type of the function (reentrant, non-reentrant, etc.).</param>
        /// <param name="isYielding">True if the function yields as needed.</param>
        /// <param name="isFunctional">True if the function is functional.</param>
        /// <param name="threadAffinity">The thread affinity of the function (determines if this function must be run on a specific thread).</param>
        /// <param name="shouldAlwaysInline">True if the function should always be inlined.</param>
        /// <param name="mayWantToInline">True if the function may want to be inlined.</param>
        /// <param name="declaringType">Type containing the method. In the case of member methods, is the class, in the case of functions, is ValriTor.Unset.</param>
        /// <param name="callingConvention">Calling Convention (e.g. CDECL, STDCALL) that the function was compiled with</param>
        /// <param name="nativeParameterNames">Native Names to give the parameters</param>
        /// <param name="classRuntimeNameMapping">Class to runtime name mapping.</param>
        public NativeCompileSignature(CompilableDefinitionName functionName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, ThreadAffinity threadAffinity, bool shouldAlwaysInline, bool mayWantToInline,
            ExecutionPriority priority, CallingConvention callingConvention, IEnumerable<string> nativeParameterNames, ClassRuntimeNameMapping classRuntimeNameMapping)
            : this(functionName, parameters, declaringType, reentrancy, isYielding, isFunctional, threadAffinity, shouldAlwaysInline,
                mayWantToInline, priority, callingConvention, 512u, null, nativeParameterNames, 0, classRuntimeNameMapping)
        {
        }

        /// <summary>
        /// Fill ClassRuntimeNameMapping with types of the connector pane
        /// </summary>
        /// <param name="vi">DfirRoot of a VI</param>
        /// <param name="classRuntimeNameMapping">Incoming (possibly preset) ClassRuntimeNameMapping into the method</param>
        /// <returns>The filled ClassRuntimeNameMapping</returns>
        public static ClassRuntimeNameMapping FillClassRuntimeNameMapping(DfirRoot vi, ClassRuntimeNameMapping classRuntimeNameMapping)
        {
            // The aggregator works on a copy, so the caller's mapping is left unchanged and the
            // filled result is a separate object.
            NativeSourceBasedTypeInfoAggregator usedTypesAggregator = new NativeSourceBasedTypeInfoAggregator(new ClassRuntimeNameMapping(classRuntimeNameMapping));
            // Filter the root's parameters that are included in the connector pane.
            foreach (DataItem item in vi.DataItems.Where(item => item.IsOnConnectorPane))
            {
                // Explanation: FindPublicUserDefinedClassesAndAncestors.Find() returns the types as flat IEnumerable.
                // Flattened means that parent classes are listed seperatley in the IEnumerable and also the parent 
                // classes of the parents.
                // (if A inherits from B and B inherits from C -> A, B, C will be in the in the IEnumerable)
                foreach (ValriTor usedType in FindPublicUserDefinedClassesAndAncestors.Find(item.DataType))
                {
                    // Ancestors arrive as separate entries, so a class and each of its parents get
                    // their own cached runtime name; a duplicate type is handed to the cache
                    // again.
                    usedTypesAggregator.CacheClassRuntimeName(usedType);
                }
            }
            // A member routine also needs its declaring class resolved, even when that class
            // appears on no connector pane terminal.
            if (vi.IsClassMember())
            {
                usedTypesAggregator.CacheClassRuntimeName(vi.GetDeclaringType());
            }
            return usedTypesAggregator.ClassRuntimeNameMapping;
        }

        /// <summary>
        /// Connector Pane Settings
        /// </summary>
        public ConnectorPaneSettings ConnectorPaneSettings
        {
            get
            {
                return _connectorPaneSettings;
            }
        }

        public uint[] GetParameterSettings()
        {
            // A clone is returned so callers cannot change the settings that equality and hashing
            // depend on.
            return (uint[])_parameterSettings.Clone();
        }

        public int ConnectorPaneChecksum
        {
            get
            {
                return _connectorPaneChecksum;
            }
        }

        /// <inheritdoc/>
        public ICopyOnlyClassRuntimeNameMapping SignatureClassRuntimeNameMapping => _compileSignatureClassRuntimeNameMapping;
        /// <summary>
        /// Get a copy of the internal connector pane labels
        /// </summary>
        public string[] GetNativeParameterNames()
        {
            // A clone is returned for the same reason as the settings: the names take part in
            // equality and the hash code.
            return (string[])_nativeParameterNames.Clone();
        }

        /// <summary>
        /// The arrays are passed without copying, so the info shares them with this signature and
        /// relies on neither side changing them.
        /// </summary>
        internal NativeConnectorPaneInfo CreateNativeConnectorPaneInfo() =>
            new NativeConnectorPaneInfo(ConnectorPaneSettings, _parameterSettings, _nativeParameterNames, _connectorPaneChecksum);

        public override string ToString()
        {
            StringBuilder s = new StringBuilder(this.Name + "(");
            int i = 0;
            bool first = true;
            foreach (CompileSignatureParameter param in this.Parameters)
            {
                if (!first)
                {
                    s.Append(", ");
                }
                first = false;
                // There may be fewer settings than parameters; any parameter past the end is shown
                // as "??". For example, a setting of 256 prints as [0x100].
                string paramSetting = i < _parameterSettings.Length ? _parameterSettings[i].ToString("X", CultureInfo.InvariantCulture) : "??";
                s.AppendFormat(CultureInfo.InvariantCulture, "[0x{0}] {1}", paramSetting, param.ParameterType.GetName());
                i++;
            }
            s.Append(")");
            return s.ToString();
        }

        #region Equatable Members

        /// <summary>
        /// Compare this Native Compile Signature with another compile signature for equality.
        /// </summary>
        /// <param name="other">The NativeViCompileSignature to compare with this object.</param>
        /// <returns>True if they are equal.</returns>
        public bool Equals(NativeCompileSignature other)
        {
            // Handle comparison with null objects.
            if ((object)other == null) { return false; }
            // Handle comparisons with itself.
            if ((object)this == (object)other) { return true; }
            // The base EqualsFields is virtual, so this call runs the override below and compares
            // the native fields too.
            return EqualsFields(other);
        }

        /// <summary>
        /// Compare this Native Compile Signature with another compile signature's fields for equality.
        /// </summary>
        /// <param name="other">The compile signature to compare with this one.</param>
        /// <returns>True if the fields are value-equal.</returns>
        protected override bool EqualsFields(CompileSignature other)
        {
            // Get rid of the null case
            if ((other as NativeCompileSignature) is not NativeCompileSignature otherNative) { return false; }

            // none can be null at this point.
            if (base.EqualsFields(other) &&     // check the basic fields first
                (otherNative.ConnectorPaneSettings == this.ConnectorPaneSettings) && // check connector pane fields
                ((otherNative._parameterSettings == _parameterSettings) ||
                  otherNative._parameterSettings.SequenceEqual(_parameterSettings)) &&
                (otherNative._connectorPaneChecksum == _connectorPaneChecksum) &&
                ((otherNative._nativeParameterNames == _nativeParameterNames) ||
                  otherNative._nativeParameterNames.SequenceEqual(_nativeParameterNames)))
            { // finally, check the class runtime name mapping
                // The mapping is compared last, after all the cheaper field checks have passed.
                return _compileSignatureClassRuntimeNameMapping.Equals(otherNative._compileSignatureClassRuntimeNameMapping);
            }

            // if we got here, we've failed the test.
            return false;
        }

        /// <summary>
        /// Compare this object with another object for equality.
        /// </summary>
        /// <param name="obj">The object to compare with this one.</param>
        /// <returns>True if the tow objects are value-equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as NativeCompileSignature);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>The hash code value for this object.</returns>
        public override int GetHashCode()
        {
            // Every field compared in EqualsFields feeds this hash, so two equal signatures get
            // the same hash; a new field must be added to both places.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                            HashCodeHelper.CombineHashCodes(base.GetHashCode(), this.ConnectorPaneSettings.GetHashCode()),
                            _parameterSettings),
                        _nativeParameterNames),
                    _compileSignatureClassRuntimeNameMapping.GetHashCode()),
                _connectorPaneChecksum.GetHashCode());
        }

        /// <summary>
        /// Compares two CompileSignatures for equality.
        /// </summary>
        public static bool operator ==(NativeCompileSignature left, NativeCompileSignature right)
        {
            // Object.Equals handles two nulls and one null, then calls the virtual Equals, so the
            // operators do not recurse.
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Compares two CompileSignatures for inequality.
        /// </summary>
        public static bool operator !=(NativeCompileSignature left, NativeCompileSignature right)
        {
            return !Object.Equals(left, right);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected NativeCompileSignature(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _connectorPaneSettings = (ConnectorPaneSettings)info.GetValue("ConnectorPaneSettings", typeof(ConnectorPaneSettings));
            _parameterSettings = (uint[])info.GetValue("_parameterSettings", typeof(uint[]));
            _nativeParameterNames = (string[])info.GetValue("_nativeParameterNames", typeof(string[]));
            _connectorPaneChecksum = (int)info.GetValue("_connectorPaneChecksum", typeof(int));
            // The key string must stay the same as the one written in GetObjectData, or data that
            // is already serialized will no longer load.
            _compileSignatureClassRuntimeNameMapping = ClassRuntimeNameMapping.CreateFromSerializedData("_nativeViCompileSignatureClassRuntimeNameMapping", info);
        }

        /// <summary>
        /// Serializes the object.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ConnectorPaneSettings", this.ConnectorPaneSettings);
            info.AddValue("_parameterSettings", _parameterSettings);
            info.AddValue("_nativeParameterNames", _nativeParameterNames);
            info.AddValue("_connectorPaneChecksum", _connectorPaneChecksum);
            // The mapping is written in serializable form and rebuilt by CreateFromSerializedData
            // under the same key.
            info.AddValue("_nativeViCompileSignatureClassRuntimeNameMapping", _compileSignatureClassRuntimeNameMapping.GetSerializableData());
        }

        /// <summary>
        /// Callback after deserialization.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            // The check runs again after deserialization, because serialized data skips the
            // constructor where it normally runs.
            ValidateSlicing();
        }

        private void ValidateSlicing()
        {
            bool badSlice = false;
            // Zip stops at the shorter sequence, so parameters with no settings entry, which use
            // the defaults, are never checked.
            foreach (KeyValuePair<CompileSignatureParameter, uint> kvp in Parameters.Zip(_parameterSettings))
            {
                badSlice |= IsSliceFlagOn(kvp.Value) && !IsSliceableType(kvp.Key.ParameterType);
            }
            if (badSlice)
            {
                // A bad slice setting is only logged; construction still completes.
                Core.Log.ReportError(2431142217, $"invalid native parameter settings : {this}");
            }
        }

        private bool IsSliceFlagOn(uint value)
        {
            var sliceValue = 0x00020000u;
            return (value & sliceValue) != 0;
        }

        private bool IsSliceableType(ValriTor type)
        {
            // Only string, array and tag parameters may carry the slice flag.
            return type.IsString() || type.IsArray() || type.IsTag();
        }
        #endregion
    }
}
