/*
 * Exposes the Minimum, Maximum, Value, ValueSignaling and Interval of a numeric text box through
 * one proxy class derived from NumericTextBoxProxy for each of eight integer widths, signed and
 * unsigned. Every Minimum, Maximum and Interval accessor first checks IsOnHtmlPanel. On an HTML
 * panel it reads through GetHtmlProperty or writes through InvokeSetPackedHtmlProperty, then
 * stops. Otherwise it casts ProxiedObject to NumericTextBase of the matching element type and
 * reads inside InvokeGetter, or writes inside InvokeSetter through the inherited SetMinimum,
 * SetMaximum or SetInterval. Value and ValueSignaling skip that branch and call the inherited
 * generic numeric helpers directly. The eight classes differ only in element type, so a change to
 * one accessor usually has to be repeated in all eight.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    #region NumericTextBoxInt64Proxy
    /// <summary>
    /// Runtime for NumericTextBoxInt64Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxInt64Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// The lower bound of the range, typed as long, so callers can pass anything from
        /// -9223372036854775808 to 9223372036854775807. Reads and writes take one of two routes
        /// chosen per call by IsOnHtmlPanel, and the two routes never both run.
        /// </summary>
        public long Minimum
        {
            get
            {
                // The HTML branch returns before any cast is made, so on an HTML panel
                // ProxiedObject is never required to be a NumericTextBase.
                if (IsOnHtmlPanel)
                {
                    // No property name is passed here, unlike the complex-double proxy, which
                    // names the property explicitly for its HTML reads.
                    return GetHtmlProperty<long>();
                }

                // The cast sits inside the lambda, so it is evaluated only when InvokeGetter runs
                // the delegate. A proxied object of any other type then fails with
                // InvalidCastException.
                return InvokeGetter<long>(() => ((NumericTextBase<long, long>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // Every Minimum, Maximum and Interval setter in these integer classes passes
                    // throwIfFails as true. The complex-double Interval setter passes false in the
                    // same position.
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    // Without this return, the setter would fall through and also try to write the
                    // value through the cast view.
                    return;
                }

                // Writes go through the inherited SetMinimum helper rather than assigning
                // view.Minimum, while the getter reads the property directly. Any check or
                // coercion a write needs therefore lives in that helper, not in this class.
                InvokeSetter(() =>
                {
                    SetMinimum((NumericTextBase<long, long>)ProxiedObject, value);
                });
            }
        }

        /// <summary>
        /// The upper bound of the range. It uses the same two-route pattern as Minimum and is
        /// written through SetMaximum.
        /// </summary>
        public long Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<long>();
                }

                return InvokeGetter<long>(() => ((NumericTextBase<long, long>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    SetMaximum((NumericTextBase<long, long>)ProxiedObject, value);
                });
            }
        }

        /// <summary>
        /// Write-only, so reading ValueSignaling is a compile error. The value goes to
        /// SetNumericControlValueSignaling, with T inferred as long from the argument.
        /// </summary>
        public long ValueSignaling
        {
            set => SetNumericControlValueSignaling(value);
        }

        /// <summary>
        /// Unlike the range properties, Value has no IsOnHtmlPanel check of its own. Both
        /// directions are left entirely to the inherited generic helpers.
        /// </summary>
        public long Value
        {
            // The type argument must be explicit here, because a getter passes nothing from which
            // long could be inferred.
            get => GetNumericControlValue<long>();
            set => SetNumericControlValue(value);
        }

        /// <summary>
        /// The step value, read and written like Minimum but through SetInterval. Being a long, it
        /// can be set to zero or a negative number. This class does not reject such values; the
        /// helper decides what they mean.
        /// </summary>
        public long Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<long>();
                }

                return InvokeGetter<long>(() => ((NumericTextBase<long, long>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    SetInterval((NumericTextBase<long, long>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxInt32Proxy
    /// <summary>
    /// Runtime for NumericTextBoxInt32Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxInt32Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as int, so the accepted range is -2147483648 to 2147483647. A caller holding a
        /// long must narrow it before assigning.
        /// </summary>
        public int Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>();
                }

                // The cast target must be NumericTextBase<int, int> exactly. A view built for long
                // elements fails this cast even though every int fits in a long.
                return InvokeGetter<int>(() => ((NumericTextBase<int, int>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // The HTML write is handed the int unchanged, and the setter ends there.
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // Inside the setter delegate, value is the captured setter argument, so the
                    // delegate writes the value the caller passed.
                    SetMinimum((NumericTextBase<int, int>)ProxiedObject, value);
                });
            }
        }

        public int Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>();
                }

                // The same direct read as Minimum, against the Maximum property of the int view.
                return InvokeGetter<int>(() => ((NumericTextBase<int, int>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The int value is forwarded to the inherited SetMaximum, which receives the
                    // view and the new bound.
                    SetMaximum((NumericTextBase<int, int>)ProxiedObject, value);
                });
            }
        }

        /// <summary>
        /// Write-only signaling entry, with T inferred as int.
        /// </summary>
        public int ValueSignaling
        {
            set => SetNumericControlValueSignaling(value);
        }

        /// <summary>
        /// GetNumericControlValue&lt;int&gt; and SetNumericControlValue carry both directions. The
        /// proxy holds no copy of the value.
        /// </summary>
        public int Value
        {
            get => GetNumericControlValue<int>();
            set => SetNumericControlValue(value);
        }

        public int Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>();
                }

                // A read of Interval on the int view, run through InvokeGetter like the other
                // getters.
                return InvokeGetter<int>(() => ((NumericTextBase<int, int>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // SetInterval gets the int step together with the cast view.
                    SetInterval((NumericTextBase<int, int>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxInt16Proxy
    /// <summary>
    /// Runtime for NumericTextBoxInt16Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxInt16Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as short, so the range a caller can express is -32768 to 32767. An int literal
        /// such as 40000 does not convert implicitly.
        /// </summary>
        public short Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<short>();
                }

                // The cast must name NumericTextBase<short, short>. Each class binds to exactly
                // one element type.
                return InvokeGetter<short>(() => ((NumericTextBase<short, short>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // On an HTML panel the short is packed and sent without touching
                    // ProxiedObject.
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The bound reaches the view only through SetMinimum.
                    SetMinimum((NumericTextBase<short, short>)ProxiedObject, value);
                });
            }
        }

        public short Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<short>();
                }

                // Reads the short Maximum from the view inside InvokeGetter.
                return InvokeGetter<short>(() => ((NumericTextBase<short, short>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // Forwards the new short upper bound to SetMaximum.
                    SetMaximum((NumericTextBase<short, short>)ProxiedObject, value);
                });
            }
        }

        /// <summary>
        /// Setting this calls SetNumericControlValueSignaling with a short, and there is nothing to
        /// read back.
        /// </summary>
        public short ValueSignaling
        {
            set => SetNumericControlValueSignaling(value);
        }

        /// <summary>
        /// The short value flows through the generic base helpers in both directions.
        /// </summary>
        public short Value
        {
            get => GetNumericControlValue<short>();
            set => SetNumericControlValue(value);
        }

        public short Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<short>();
                }

                // Reads the short Interval directly from the view.
                return InvokeGetter<short>(() => ((NumericTextBase<short, short>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The short step is written only through SetInterval.
                    SetInterval((NumericTextBase<short, short>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxInt8Proxy
    /// <summary>
    /// Runtime for NumericTextBoxInt8Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxInt8Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as sbyte, so Minimum ranges from -128 to 127. Assigning 200 is rejected at compile
        /// time, not at run time.
        /// </summary>
        public sbyte Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<sbyte>();
                }

                // The cast to NumericTextBase<sbyte, sbyte> is repeated on every call; no cast
                // view is kept in a field.
                return InvokeGetter<sbyte>(() => ((NumericTextBase<sbyte, sbyte>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // The HTML route again returns before the view is involved.
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // SetMinimum receives the freshly cast view and the sbyte bound.
                    SetMinimum((NumericTextBase<sbyte, sbyte>)ProxiedObject, value);
                });
            }
        }

        public sbyte Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<sbyte>();
                }

                // Reads the sbyte Maximum through the same InvokeGetter pattern.
                return InvokeGetter<sbyte>(() => ((NumericTextBase<sbyte, sbyte>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // Forwards the sbyte upper bound to SetMaximum.
                    SetMaximum((NumericTextBase<sbyte, sbyte>)ProxiedObject, value);
                });
            }
        }

        public sbyte ValueSignaling
        {
            // Write-only signaling setter, with T inferred as sbyte.
            set => SetNumericControlValueSignaling(value);
        }

        public sbyte Value
        {
            // An explicit sbyte type argument, since a getter has nothing to infer it from.
            get => GetNumericControlValue<sbyte>();
            set => SetNumericControlValue(value);
        }

        public sbyte Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<sbyte>();
                }

                // Reads the sbyte Interval directly from the view.
                return InvokeGetter<sbyte>(() => ((NumericTextBase<sbyte, sbyte>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The sbyte step goes through SetInterval.
                    SetInterval((NumericTextBase<sbyte, sbyte>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxUInt64Proxy
    /// <summary>
    /// Runtime for NumericTextBoxUInt64Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxUInt64Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as ulong, so no negative bound can be expressed: the range is 0 to
        /// 18446744073709551615. That upper end exceeds long, so these values cannot be routed
        /// through the long proxy.
        /// </summary>
        public ulong Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<ulong>();
                }

                // The cast must match NumericTextBase<ulong, ulong>. A signed long view fails it.
                return InvokeGetter<ulong>(() => ((NumericTextBase<ulong, ulong>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // The ulong is passed to the packed HTML write unchanged.
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The bound is written only through SetMinimum.
                    SetMinimum((NumericTextBase<ulong, ulong>)ProxiedObject, value);
                });
            }
        }

        public ulong Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<ulong>();
                }

                // Reads the ulong Maximum through InvokeGetter.
                return InvokeGetter<ulong>(() => ((NumericTextBase<ulong, ulong>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The ulong upper bound is forwarded to SetMaximum.
                    SetMaximum((NumericTextBase<ulong, ulong>)ProxiedObject, value);
                });
            }
        }

        public ulong ValueSignaling
        {
            // The signaling write, with T inferred as ulong.
            set => SetNumericControlValueSignaling(value);
        }

        public ulong Value
        {
            // The value is read as ulong through the generic base helper.
            get => GetNumericControlValue<ulong>();
            set => SetNumericControlValue(value);
        }

        public ulong Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<ulong>();
                }

                // The unsigned Interval is read directly; a negative step cannot be represented
                // here.
                return InvokeGetter<ulong>(() => ((NumericTextBase<ulong, ulong>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The ulong step is written through SetInterval.
                    SetInterval((NumericTextBase<ulong, ulong>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxUInt32Proxy
    /// <summary>
    /// Runtime for NumericTextBoxUInt32Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxUInt32Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as uint, so the range is 0 to 4294967295. A value such as 3000000000 fits here but
        /// not in the int proxy.
        /// </summary>
        public uint Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<uint>();
                }

                // The cast must name NumericTextBase<uint, uint>.
                return InvokeGetter<uint>(() => ((NumericTextBase<uint, uint>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // On an HTML panel the write of the uint ends here.
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The uint bound is written only through SetMinimum.
                    SetMinimum((NumericTextBase<uint, uint>)ProxiedObject, value);
                });
            }
        }

        public uint Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<uint>();
                }

                // Reads the uint Maximum through InvokeGetter.
                return InvokeGetter<uint>(() => ((NumericTextBase<uint, uint>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // SetMaximum receives the uint upper bound.
                    SetMaximum((NumericTextBase<uint, uint>)ProxiedObject, value);
                });
            }
        }

        public uint ValueSignaling
        {
            // Write-only, with T inferred as uint.
            set => SetNumericControlValueSignaling(value);
        }

        public uint Value
        {
            // Reads the value as uint through the generic base helper.
            get => GetNumericControlValue<uint>();
            set => SetNumericControlValue(value);
        }

        public uint Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<uint>();
                }

                // Reads the uint Interval directly.
                return InvokeGetter<uint>(() => ((NumericTextBase<uint, uint>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The uint step is written through SetInterval.
                    SetInterval((NumericTextBase<uint, uint>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxUInt16Proxy
    /// <summary>
    /// Runtime for NumericTextBoxUInt16Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxUInt16Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as ushort, so the range is 0 to 65535.
        /// </summary>
        public ushort Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<ushort>();
                }

                // The cast must name NumericTextBase<ushort, ushort>.
                return InvokeGetter<ushort>(() => ((NumericTextBase<ushort, ushort>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The ushort bound is written only through SetMinimum.
                    SetMinimum((NumericTextBase<ushort, ushort>)ProxiedObject, value);
                });
            }
        }

        public ushort Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<ushort>();
                }

                // Reads the ushort Maximum directly.
                return InvokeGetter<ushort>(() => ((NumericTextBase<ushort, ushort>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The ushort upper bound goes to SetMaximum.
                    SetMaximum((NumericTextBase<ushort, ushort>)ProxiedObject, value);
                });
            }
        }

        public ushort ValueSignaling
        {
            // Write-only, with T inferred as ushort.
            set => SetNumericControlValueSignaling(value);
        }

        public ushort Value
        {
            get => GetNumericControlValue<ushort>();
            set => SetNumericControlValue(value);
        }

        public ushort Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<ushort>();
                }

                // Reads the ushort Interval inside InvokeGetter.
                return InvokeGetter<ushort>(() => ((NumericTextBase<ushort, ushort>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The ushort step is written through SetInterval.
                    SetInterval((NumericTextBase<ushort, ushort>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion

    #region NumericTextBoxUInt8Proxy
    /// <summary>
    /// Runtime for NumericTextBoxUInt8Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxUInt8Proxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Typed as byte, the narrowest unsigned width, with a range of 0 to 255.
        /// </summary>
        public byte Minimum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<byte>();
                }

                // The cast must name NumericTextBase<byte, byte>.
                return InvokeGetter<byte>(() => ((NumericTextBase<byte, byte>)ProxiedObject).Minimum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The byte bound is written only through SetMinimum.
                    SetMinimum((NumericTextBase<byte, byte>)ProxiedObject, value);
                });
            }
        }

        public byte Maximum
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<byte>();
                }

                // Reads the byte Maximum directly.
                return InvokeGetter<byte>(() => ((NumericTextBase<byte, byte>)ProxiedObject).Maximum);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The byte upper bound goes to SetMaximum.
                    SetMaximum((NumericTextBase<byte, byte>)ProxiedObject, value);
                });
            }
        }

        public byte ValueSignaling
        {
            // Write-only, with T inferred as byte.
            set => SetNumericControlValueSignaling(value);
        }

        public byte Value
        {
            get => GetNumericControlValue<byte>();
            set => SetNumericControlValue(value);
        }

        public byte Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<byte>();
                }

                // Reads the byte Interval inside InvokeGetter.
                return InvokeGetter<byte>(() => ((NumericTextBase<byte, byte>)ProxiedObject).Interval);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value, throwIfFails: true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // The byte step is written through SetInterval.
                    SetInterval((NumericTextBase<byte, byte>)ProxiedObject, value);
                });
            }
        }
    }
    #endregion
}
