/*
 * Supplies the dash pattern for a connection line by status: a solid line (null) for connected,
 * short dashes for unknown and longer dashes for disconnected.
 */
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    public class DiagramStrokeDashArrays
    {
        public DoubleCollection Connected
        {
            get { return null; }
        }

        /// <summary>
        /// A new collection is built on every read. Dash values are multiples of the stroke
        /// thickness, so with the 2-unit stroke used for paths, 2,1 draws 4-unit dashes with 2-unit
        /// gaps.
        /// </summary>
        public DoubleCollection Unknown
        {
            get { return new DoubleCollection().AddValues(2, 1); }
        }

        public DoubleCollection Disconnected
        {
            get { return new DoubleCollection().AddValues(6, 2); }
        }

        /// <summary>
        /// Any status not listed also gets null and so draws solid, like Connected.
        /// </summary>
        public DoubleCollection GetStrokeDashArray(ConnectionStatus connectionStatus)
        {
            switch (connectionStatus)
            {
                case ConnectionStatus.Connected:
                    {
                        return Connected;
                    }

                case ConnectionStatus.Disconnected:
                    {
                        return Disconnected;
                    }

                case ConnectionStatus.Unknown:
                    {
                        return Unknown;
                    }

                default:
                    {
                        break;
                    }
            }

            return null;
        }
    }
}
