/*
 * Packs connector-pane flags into one 32-bit word, where bits 8 through 12 each back one boolean
 * property and every other bit is kept exactly as given to the constructor. Each setter ORs in or
 * masks out only its own bit, so changing one flag leaves the rest of the word intact. Equality,
 * the operators and hashing all compare the whole raw word, so two settings with equal flags but
 * different other bits are unequal.
 */
using System;

namespace NationalInstruments.NativeTarget.Compiler
{
    [Serializable]
    public struct ConnectorPaneSettings : IEquatable<ConnectorPaneSettings>
    {
        /// <summary>
        /// Raw word holding all bits; a default instance is zero, so every flag reads false.
        /// </summary>
        private uint _value;
        /// <summary>
        /// Worked example: AsyncMask is 0x100, so setting Async on 0x5 gives 0x105 and clearing it
        /// gives 0x5 again.
        /// </summary>
        private const uint AsyncMask = 1 << 8;
        private const uint NonFunctionMask = 1 << 9;
        private const uint SubroutineMask = 1 << 10;
        private const uint SubSystemMask = 1 << 11;
        private const uint ReentrantWithStaticAppEventMask = 1 << 12;

        public ConnectorPaneSettings(uint value)
        {
            _value = value;
        }

        public uint Value
        {
            get { return _value; }
        }

        public bool Async
        {
            get
            {
                // Masking leaves either zero or the mask bit, and Convert.ToBoolean maps any
                // nonzero uint to true.
                return Convert.ToBoolean(_value & AsyncMask);
            }
            set
            {
                _value = value ? _value | AsyncMask : _value & ~AsyncMask;
            }
        }

        public bool NonFunction
        {
            get
            {
                return Convert.ToBoolean(_value & NonFunctionMask);
            }
            set
            {
                _value = value ? _value | NonFunctionMask : _value & ~NonFunctionMask;
            }
        }

        public bool Subroutine
        {
            get
            {
                return Convert.ToBoolean(_value & SubroutineMask);
            }
            set
            {
                _value = value ? _value | SubroutineMask : _value & ~SubroutineMask;
            }
        }

        public bool SubSystem
        {
            get
            {
                return Convert.ToBoolean(_value & SubSystemMask);
            }
            set
            {
                _value = value ? _value | SubSystemMask : _value & ~SubSystemMask;
            }
        }

        public bool ReentrantWithStaticAppEvent
        {
            get
            {
                return Convert.ToBoolean(_value & ReentrantWithStaticAppEventMask);
            }
            set
            {
                _value = value ? _value | ReentrantWithStaticAppEventMask : _value & ~ReentrantWithStaticAppEventMask;
            }
        }

        public bool Equals(ConnectorPaneSettings other)
        {
            return _value == other._value;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            // The type test comes before the cast, so a boxed value of another type returns false
            // instead of throwing.
            return obj is ConnectorPaneSettings && Equals((ConnectorPaneSettings)obj);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static bool operator ==(ConnectorPaneSettings left, ConnectorPaneSettings right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ConnectorPaneSettings left, ConnectorPaneSettings right)
        {
            return !left.Equals(right);
        }
    }
}
