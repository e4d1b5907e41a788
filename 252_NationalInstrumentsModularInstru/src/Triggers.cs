namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents a Digital Edge Start Trigger Source.
    /// </summary>
    public sealed class ScopeDigitalEdgeStartTriggerSource
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        /// <param name="source">The source value.</param>
        ScopeDigitalEdgeStartTriggerSource(string source)
        {
            // The value is stored exactly as given, including null and original casing; equality
            // and hashing ignore case, but ToString and the string cast return this stored text
            // unchanged.
            _source = source;
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the PFI 0 pin under this task. If the PFI pin is configured for Input, this value specifies the destination terminal for the input signal. If the PFI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_IMMEDIATE: Do not wait for a Digital Edge Start trigger.
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Immediate
        {
            // Returns the shared cached instance, so repeated reads yield the same reference and
            // the == operator short-circuits on ReferenceEquals.
            get
            {
                return _immediate;
            }
        }

        /// <summary>
        /// In
        /// Specifies the configuration of the PFI 0 pin under this task. If the PFI pin is configured for Input, this value specifies the destination terminal for the input signal. If the PFI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_PFI_0
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Pfi0
        {
            get
            {
                return _pfi0;
            }
        }

        /// <summary>
        /// In
        /// Specifies the configuration of the PFI 1 pin under this task. If the PFI pin is configured for Input, this value specifies the destination terminal for the input signal. If the PFI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_PFI_1
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Pfi1
        {
            get
            {
                return _pfi1;
            }
        }

        /// <summary>
        /// In
        /// Specifies the configuration of the PFI 2 pin under this task. If the PFI pin is configured for Input, this value specifies the destination terminal for the input signal. If the PFI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_PFI_2
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Pfi2
        {
            get
            {
                return _pfi2;
            }
        }

        /// <summary>
        /// In
        /// Specifies the configuration of the PXI Star pin under this task. If the PXI Star pin is configured for Input, this value specifies the destination terminal for the input signal. If the PXI Star pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_PXI_STAR
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource PxiStar
        {
            get
            {
                return _pxiStar;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 0 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_0
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi0
        {
            get
            {
                return _rtsi0;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 1 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_1
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi1
        {
            get
            {
                return _rtsi1;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 2 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_2
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi2
        {
            get
            {
                return _rtsi2;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 3 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_3
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi3
        {
            get
            {
                return _rtsi3;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 4 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_4
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi4
        {
            get
            {
                return _rtsi4;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 5 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_5
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi5
        {
            get
            {
                return _rtsi5;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 6 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_6
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi6
        {
            get
            {
                return _rtsi6;
            }
        }

        /// <summary>
        /// In/Out
        /// Specifies the configuration of the RTSI 7 pin under this task. If the RTSI pin is configured for Input, this value specifies the destination terminal for the input signal. If the RTSI pin is configured for Output, this value specifies the source of the output signal.
        /// <para>Defined Values</para>
        /// VAL_RTSI_7
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource Rtsi7
        {
            get
            {
                return _rtsi7;
            }
        }

        /// <summary>
        /// Specifies how to configure the PFI or RTSI pins for sending and receiving different trigger events. If you select VAL_SW_TRIG_FUNC as an input trigger destination, and call this function with the Trigger function, the device generates and routes a trigger through the specified terminal.
        /// <para>Defined Values</para>
        /// VAL_SW_TRIG_FUNC
        /// </summary>
        public static ScopeDigitalEdgeStartTriggerSource SoftwareTriggerFunction
        {
            get
            {
                return _swTrigFunc;
            }
        }

        /// <summary>
        /// Constructs a ScopeDigitalEdgeStartTriggerSource from a string source.
        /// </summary>
        /// <param name="source">The string to construct this ScopeDigitalEdgeStartTriggerSource from.</param>
        /// <returns>The constructed ScopeDigitalEdgeStartTriggerSource</returns>
        public static ScopeDigitalEdgeStartTriggerSource FromString(string source)
        {
            // Always allocates a new instance, even for a string matching a predefined value, so
            // callers must compare with == or Equals rather than by reference. A null source is
            // accepted and produces an instance whose value is null.
            return new ScopeDigitalEdgeStartTriggerSource(source);
        }

        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="source1">First object to compare with.</param>
        /// <param name="source2">Second object to compare with.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public static bool operator ==(ScopeDigitalEdgeStartTriggerSource source1, ScopeDigitalEdgeStartTriggerSource source2)
        {
            // Catches the same instance and also two null references, so null == null is true
            // before any field is touched.
            if (ReferenceEquals(source1, source2))
                return true;
            // Only one side can be null here; the other is a real instance, so the result is
            // false.
            if (ReferenceEquals(source1, null) || ReferenceEquals(source2, null))
                return false;
            // Two distinct instances both built from null count as equal, matching GetHashCode
            // returning 0 for both.
            if (ReferenceEquals(source1._source, null) && ReferenceEquals(source2._source, null))
                return true;
            // Ordinal, case-insensitive comparison: "vaL_pfi_0" equals Pfi0. If only source1 holds
            // null the conditional access yields null and the ?? turns it into false.
            return source1._source?.Equals(source2._source, global::System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Not-Equal comparison operator.
        /// </summary>
        /// <param name="source1">First object to compare with.</param>
        /// <param name="source2">Second object to compare with.</param>
        /// <returns>False if the objects are equal, true otherwise.</returns>
        public static bool operator !=(ScopeDigitalEdgeStartTriggerSource source1, ScopeDigitalEdgeStartTriggerSource source2)
        {
            // Defined through == so the two operators can never disagree.
            return !(source1 == source2);
        }

        /// <summary>
        /// Implicit cast to string.
        /// </summary>
        /// <param name="source">Object to cast to string.</param>
        /// <returns>String representation of the invoking object.</returns>
        public static implicit operator string(ScopeDigitalEdgeStartTriggerSource source)
        {
            // The cast to the class type selects the overloaded != rather than a string
            // comparison; a null reference therefore converts to a null string instead of
            // throwing.
            if (source != (ScopeDigitalEdgeStartTriggerSource)null)
                return source._source;
            return null;
        }

        /// <summary>
        /// Implicit cast from string.
        /// </summary>
        /// <param name="source">String object to cast.</param>
        /// <returns>Casted object from string.</returns>
        public static implicit operator ScopeDigitalEdgeStartTriggerSource(string source)
        {
            // Any string converts implicitly, including null and values not among the predefined
            // ones; no validation happens here.
            return FromString(source);
        }

        /// <summary>
        /// Equality comparison operator. Overrides System.Object. Does not compare references.
        /// </summary>
        /// <param name="obj">The item to compare equality against.</param>
        /// <returns>Are they equal?.</returns>
        [global::System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // A non-matching type yields null through the as cast, which the typed Equals then
            // reports as not equal.
            ScopeDigitalEdgeStartTriggerSource source = obj as ScopeDigitalEdgeStartTriggerSource;
            return Equals(source);
        }
        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="source">The object to compare equality against.</param>
        /// <returns>True if objects are equal, false otherwise.</returns>
        public bool Equals(ScopeDigitalEdgeStartTriggerSource source)
        {
            // Uses the overloaded operator, so a null argument returns false without a reference
            // check.
            if (source == (ScopeDigitalEdgeStartTriggerSource)null)
                return false;
            // Both values null counts as equal, consistent with the == operator.
            if (ReferenceEquals(_source, null) && ReferenceEquals(source._source, null))
                return true;
            // Same case-insensitive rule as the == operator, so Equals and == agree for every pair
            // of non-null instances.
            return source._source?.Equals(_source, global::System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash Code for the trigger source</returns>
        [global::System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashing must ignore case the same way equality does; otherwise "VAL_PFI_0" and
            // "val_pfi_0" would land in different hash buckets while still comparing equal.
            if (_source != null)
                return global::System.StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            // Every instance holding null shares hash 0, which stays consistent with such
            // instances comparing equal.
            return 0;
        }

        /// <summary>
        /// String representation of the object.
        /// </summary>
        /// <returns>String form of the value.</returns>
        [global::System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // May return null for an instance created from a null string.
            return _source;
        }

        /// <summary>
        /// These static fields initialize in textual order before first use of the class, so the
        /// properties above never return null.
        /// </summary>
        static readonly ScopeDigitalEdgeStartTriggerSource _immediate = new ScopeDigitalEdgeStartTriggerSource("VAL_IMMEDIATE");
        static readonly ScopeDigitalEdgeStartTriggerSource _pfi0 = new ScopeDigitalEdgeStartTriggerSource("VAL_PFI_0");
        static readonly ScopeDigitalEdgeStartTriggerSource _pfi1 = new ScopeDigitalEdgeStartTriggerSource("VAL_PFI_1");
        static readonly ScopeDigitalEdgeStartTriggerSource _pfi2 = new ScopeDigitalEdgeStartTriggerSource("VAL_PFI_2");
        static readonly ScopeDigitalEdgeStartTriggerSource _pxiStar = new ScopeDigitalEdgeStartTriggerSource("VAL_PXI_STAR");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi0 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_0");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi1 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_1");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi2 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_2");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi3 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_3");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi4 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_4");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi5 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_5");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi6 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_6");
        static readonly ScopeDigitalEdgeStartTriggerSource _rtsi7 = new ScopeDigitalEdgeStartTriggerSource("VAL_RTSI_7");
        static readonly ScopeDigitalEdgeStartTriggerSource _swTrigFunc = new ScopeDigitalEdgeStartTriggerSource("VAL_SW_TRIG_FUNC");

        /// <summary>
        /// Immutable after construction, which keeps the hash code stable while an instance sits in
        /// a dictionary or set.
        /// </summary>
        readonly string _source;
    }

    /// <summary>
    /// Represents an Advance trigger source.
    /// </summary>
    public sealed class ScopeAdvanceTriggerSource
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        /// <param name="source">The source value.</param>
        ScopeAdvanceTriggerSource(string source)
        {
            // Same value semantics as ScopeDigitalEdgeStartTriggerSource: the original text is
            // kept and comparisons ignore case.
            _source = source;
        }

        /// <summary>
        /// In
        /// Specifies whether you want to use the advance trigger or wait for the trigger IVI engine to call the telveRex_SendSoftwareTriggerEdge function. If you set this control to VAL_IMMEDIATE, the advance trigger is immediately generated. If you set this control to VAL_SOFTWARE_TRIGGER, the trigger IVI engine waits for you to call the telveRex_SendSoftwareTriggerEdge function. This function generates the advance trigger.
        /// <para>Defined Values</para>
        /// VAL_IMMEDIATE
        /// </summary>
        public static ScopeAdvanceTriggerSource Immediate
        {
            get
            {
                return _immediate;
            }
        }

        public static ScopeAdvanceTriggerSource Pfi0
        {
            get
            {
                return _pfi0;
            }
        }

        public static ScopeAdvanceTriggerSource Pfi1
        {
            get
            {
                return _pfi1;
            }
        }

        public static ScopeAdvanceTriggerSource Pfi2
        {
            get
            {
                return _pfi2;
            }
        }

        public static ScopeAdvanceTriggerSource PxiStar
        {
            get
            {
                return _pxiStar;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi0
        {
            get
            {
                return _rtsi0;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi1
        {
            get
            {
                return _rtsi1;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi2
        {
            get
            {
                return _rtsi2;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi3
        {
            get
            {
                return _rtsi3;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi4
        {
            get
            {
                return _rtsi4;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi5
        {
            get
            {
                return _rtsi5;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi6
        {
            get
            {
                return _rtsi6;
            }
        }

        public static ScopeAdvanceTriggerSource Rtsi7
        {
            get
            {
                return _rtsi7;
            }
        }

        /// <summary>
        /// Specifies whether you want to use the advance trigger or wait for the trigger IVI engine to call the telveRex_SendSoftwareTriggerEdge function. If you set this control to VAL_IMMEDIATE, the advance trigger is immediately generated. If you set this control to VAL_SOFTWARE_TRIGGER, the trigger IVI engine waits for you to call the telveRex_SendSoftwareTriggerEdge function. This function generates the advance trigger.
        /// <para>Defined Values</para>
        /// VAL_SW_TRIG_FUNC
        /// </summary>
        public static ScopeAdvanceTriggerSource SoftwareTriggerFunction
        {
            get
            {
                return _swTrigFunc;
            }
        }

        /// <summary>
        /// Constructs a ScopeAdvanceTriggerSource from a string source.
        /// </summary>
        /// <param name="source">The string to construct this ScopeAdvanceTriggerSource from.</param>
        /// <returns>The constructed ScopeAdvanceTriggerSource</returns>
        public static ScopeAdvanceTriggerSource FromString(string source)
        {
            // Creates a fresh instance each call; match against the predefined values with ==
            // rather than by reference.
            return new ScopeAdvanceTriggerSource(source);
        }

        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="source1">First object to compare with.</param>
        /// <param name="source2">Second object to compare with.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public static bool operator ==(ScopeAdvanceTriggerSource source1, ScopeAdvanceTriggerSource source2)
        {
            if (ReferenceEquals(source1, source2))
                return true;
            if (ReferenceEquals(source1, null) || ReferenceEquals(source2, null))
                return false;
            if (ReferenceEquals(source1._source, null) && ReferenceEquals(source2._source, null))
                return true;
            // Ordinal, case-insensitive; a null value on the left alone yields false.
            return source1._source?.Equals(source2._source, global::System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Not-Equal comparison operator.
        /// </summary>
        /// <param name="source1">First object to compare with.</param>
        /// <param name="source2">Second object to compare with.</param>
        /// <returns>False if the objects are equal, true otherwise.</returns>
        public static bool operator !=(ScopeAdvanceTriggerSource source1, ScopeAdvanceTriggerSource source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Implicit cast to string.
        /// </summary>
        /// <param name="source">Object to cast to string.</param>
        /// <returns>String representation of the invoking object.</returns>
        public static implicit operator string(ScopeAdvanceTriggerSource source)
        {
            // The cast forces the overloaded != so a null reference maps to a null string.
            if (source != (ScopeAdvanceTriggerSource)null)
                return source._source;
            return null;
        }

        /// <summary>
        /// Implicit cast from string.
        /// </summary>
        /// <param name="source">String object to cast.</param>
        /// <returns>Casted object from string.</returns>
        public static implicit operator ScopeAdvanceTriggerSource(string source)
        {
            return FromString(source);
        }

        /// <summary>
        /// Equality comparison operator. Overrides System.Object. Does not compare references.
        /// </summary>
        /// <param name="obj">The item to compare equality against.</param>
        /// <returns>Are they equal?.</returns>
        [global::System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            ScopeAdvanceTriggerSource source = obj as ScopeAdvanceTriggerSource;
            return Equals(source);
        }
        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="source">The object to compare equality against.</param>
        /// <returns>True if objects are equal, false otherwise.</returns>
        public bool Equals(ScopeAdvanceTriggerSource source)
        {
            if (source == (ScopeAdvanceTriggerSource)null)
                return false;
            if (ReferenceEquals(_source, null) && ReferenceEquals(source._source, null))
                return true;
            return source._source?.Equals(_source, global::System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash Code for the trigger source</returns>
        [global::System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Must stay case-insensitive to match Equals and ==.
            if (_source != null)
                return global::System.StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            return 0;
        }

        /// <summary>
        /// String representation of the object.
        /// </summary>
        /// <returns>String form of the value.</returns>
        [global::System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            return _source;
        }

        static readonly ScopeAdvanceTriggerSource _immediate = new ScopeAdvanceTriggerSource("VAL_IMMEDIATE");
        static readonly ScopeAdvanceTriggerSource _pfi0 = new ScopeAdvanceTriggerSource("VAL_PFI_0");
        static readonly ScopeAdvanceTriggerSource _pfi1 = new ScopeAdvanceTriggerSource("VAL_PFI_1");
        static readonly ScopeAdvanceTriggerSource _pfi2 = new ScopeAdvanceTriggerSource("VAL_PFI_2");
        static readonly ScopeAdvanceTriggerSource _pxiStar = new ScopeAdvanceTriggerSource("VAL_PXI_STAR");
        static readonly ScopeAdvanceTriggerSource _rtsi0 = new ScopeAdvanceTriggerSource("VAL_RTSI_0");
        static readonly ScopeAdvanceTriggerSource _rtsi1 = new ScopeAdvanceTriggerSource("VAL_RTSI_1");
        static readonly ScopeAdvanceTriggerSource _rtsi2 = new ScopeAdvanceTriggerSource("VAL_RTSI_2");
        static readonly ScopeAdvanceTriggerSource _rtsi3 = new ScopeAdvanceTriggerSource("VAL_RTSI_3");
        static readonly ScopeAdvanceTriggerSource _rtsi4 = new ScopeAdvanceTriggerSource("VAL_RTSI_4");
        static readonly ScopeAdvanceTriggerSource _rtsi5 = new ScopeAdvanceTriggerSource("VAL_RTSI_5");
        static readonly ScopeAdvanceTriggerSource _rtsi6 = new ScopeAdvanceTriggerSource("VAL_RTSI_6");
        static readonly ScopeAdvanceTriggerSource _rtsi7 = new ScopeAdvanceTriggerSource("VAL_RTSI_7");
        static readonly ScopeAdvanceTriggerSource _swTrigFunc = new ScopeAdvanceTriggerSource("VAL_SW_TRIG_FUNC");

        readonly string _source;
    }

    /// <summary>
    /// Represents an ArmReference trigger source.
    /// </summary>
    public sealed class ScopeArmReferenceTriggerSource
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        /// <param name="source">The source value.</param>
        ScopeArmReferenceTriggerSource(string source)
        {
            // Same value semantics as the other trigger source types: stored verbatim, compared
            // without regard to case.
            _source = source;
        }

        /// <summary>
        /// In
        /// Specifies whether you want to use the reference trigger or wait for the trigger IVI engine to call the telveRex_SendSoftwareTriggerEdge function. If you set this control to VAL_IMMEDIATE, the reference trigger is immediately generated. If you set this control to VAL_SOFTWARE_TRIGGER, the trigger IVI engine waits for you to call the telveRex_SendSoftwareTriggerEdge function. This function generates the reference trigger.
        /// <para>Defined Values</para>
        /// VAL_IMMEDIATE
        /// </summary>
        public static ScopeArmReferenceTriggerSource Immediate
        {
            get
            {
                return _immediate;
            }
        }

        public static ScopeArmReferenceTriggerSource Pfi0
        {
            get
            {
                return _pfi0;
            }
        }

        public static ScopeArmReferenceTriggerSource Pfi1
        {
            get
            {
                return _pfi1;
            }
        }

        public static ScopeArmReferenceTriggerSource Pfi2
        {
            get
            {
                return _pfi2;
            }
        }

        public static ScopeArmReferenceTriggerSource PxiStar
        {
            get
            {
                return _pxiStar;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi0
        {
            get
            {
                return _rtsi0;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi1
        {
            get
            {
                return _rtsi1;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi2
        {
            get
            {
                return _rtsi2;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi3
        {
            get
            {
                return _rtsi3;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi4
        {
            get
            {
                return _rtsi4;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi5
        {
            get
            {
                return _rtsi5;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi6
        {
            get
            {
                return _rtsi6;
            }
        }

        public static ScopeArmReferenceTriggerSource Rtsi7
        {
            get
            {
                return _rtsi7;
            }
        }

        /// <summary>
        /// Specifies whether you want to use the reference trigger or wait for the trigger IVI engine to call the telveRex_SendSoftwareTriggerEdge function. If you set this control to VAL_IMMEDIATE, the reference trigger is immediately generated. If you set this control to VAL_SOFTWARE_TRIGGER, the trigger IVI engine waits for you to call the telveRex_SendSoftwareTriggerEdge function. This function generates the reference trigger.
        /// <para>Defined Values</para>
        /// VAL_SW_TRIG_FUNC
        /// </summary>
        public static ScopeArmReferenceTriggerSource SoftwareTriggerFunction
        {
            get
            {
                return _swTrigFunc;
            }
        }

        /// <summary>
        /// Constructs a ScopeArmReferenceTriggerSource from a string source.
        /// </summary>
        /// <param name="source">The string to construct this ScopeArmReferenceTriggerSource from.</param>
        /// <returns>The constructed ScopeArmReferenceTriggerSource</returns>
        public static ScopeArmReferenceTriggerSource FromString(string source)
        {
            // Not interned; equal strings produce distinct instances that compare equal but are
            // not the same reference.
            return new ScopeArmReferenceTriggerSource(source);
        }

        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="source1">First object to compare with.</param>
        /// <param name="source2">Second object to compare with.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public static bool operator ==(ScopeArmReferenceTriggerSource source1, ScopeArmReferenceTriggerSource source2)
        {
            if (ReferenceEquals(source1, source2))
                return true;
            if (ReferenceEquals(source1, null) || ReferenceEquals(source2, null))
                return false;
            if (ReferenceEquals(source1._source, null) && ReferenceEquals(source2._source, null))
                return true;
            // Ordinal, case-insensitive; a null value on the left alone yields false.
            return source1._source?.Equals(source2._source, global::System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Not-Equal comparison operator.
        /// </summary>
        /// <param name="source1">First object to compare with.</param>
        /// <param name="source2">Second object to compare with.</param>
        /// <returns>False if the objects are equal, true otherwise.</returns>
        public static bool operator !=(ScopeArmReferenceTriggerSource source1, ScopeArmReferenceTriggerSource source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Implicit cast to string.
        /// </summary>
        /// <param name="source">Object to cast to string.</param>
        /// <returns>String representation of the invoking object.</returns>
        public static implicit operator string(ScopeArmReferenceTriggerSource source)
        {
            // The cast selects the overloaded operator, so a null reference converts to null.
            if (source != (ScopeArmReferenceTriggerSource)null)
                return source._source;
            return null;
        }

        /// <summary>
        /// Implicit cast from string.
        /// </summary>
        /// <param name="source">String object to cast.</param>
        /// <returns>Casted object from string.</returns>
        public static implicit operator ScopeArmReferenceTriggerSource(string source)
        {
            return FromString(source);
        }

        /// <summary>
        /// Equality comparison operator. Overrides System.Object. Does not compare references.
        /// </summary>
        /// <param name="obj">The item to compare equality against.</param>
        /// <returns>Are they equal?.</returns>
        [global::System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            ScopeArmReferenceTriggerSource source = obj as ScopeArmReferenceTriggerSource;
            return Equals(source);
        }
        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="source">The object to compare equality against.</param>
        /// <returns>True if objects are equal, false otherwise.</returns>
        public bool Equals(ScopeArmReferenceTriggerSource source)
        {
            if (source == (ScopeArmReferenceTriggerSource)null)
                return false;
            if (ReferenceEquals(_source, null) && ReferenceEquals(source._source, null))
                return true;
            return source._source?.Equals(_source, global::System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash Code for the trigger source</returns>
        [global::System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Case-insensitive hash keeps dictionary lookups consistent with equality.
            if (_source != null)
                return global::System.StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            return 0;
        }

        /// <summary>
        /// String representation of the object.
        /// </summary>
        /// <returns>String form of the value.</returns>
        [global::System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            return _source;
        }

        static readonly ScopeArmReferenceTriggerSource _immediate = new ScopeArmReferenceTriggerSource("VAL_IMMEDIATE");
        static readonly ScopeArmReferenceTriggerSource _pfi0 = new ScopeArmReferenceTriggerSource("VAL_PFI_0");
        static readonly ScopeArmReferenceTriggerSource _pfi1 = new ScopeArmReferenceTriggerSource("VAL_PFI_1");
        static readonly ScopeArmReferenceTriggerSource _pfi2 = new ScopeArmReferenceTriggerSource("VAL_PFI_2");
        static readonly ScopeArmReferenceTriggerSource _pxiStar = new ScopeArmReferenceTriggerSource("VAL_PXI_STAR");
        static readonly ScopeArmReferenceTriggerSource _rtsi0 = new ScopeArmReferenceTriggerSource("VAL_RTSI_0");
        static readonly ScopeArmReferenceTriggerSource _rtsi1 = new ScopeArmReferenceTriggerSource("VAL_RTSI_1");
        static readonly ScopeArmReferenceTriggerSource _rtsi2 = new ScopeArmReferenceTriggerSource("VAL_RTSI_2");
        static readonly ScopeArmReferenceTriggerSource _rtsi3 = new ScopeArmReferenceTriggerSource("VAL_RTSI_3");
        static readonly ScopeArmReferenceTriggerSource _rtsi4 = new ScopeArmReferenceTriggerSource("VAL_RTSI_4");
        static readonly ScopeArmReferenceTriggerSource _rtsi5 = new ScopeArmReferenceTriggerSource("VAL_RTSI_5");
        static readonly ScopeArmReferenceTriggerSource _rtsi6 = new ScopeArmReferenceTriggerSource("VAL_RTSI_6");
        static readonly ScopeArmReferenceTriggerSource _rtsi7 = new ScopeArmReferenceTriggerSource("VAL_RTSI_7");
        static readonly ScopeArmReferenceTriggerSource _swTrigFunc = new ScopeArmReferenceTriggerSource("VAL_SW_TRIG_FUNC");

        readonly string _source;
    }
}
