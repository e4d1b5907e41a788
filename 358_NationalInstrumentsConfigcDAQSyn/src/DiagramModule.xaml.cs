/*
 * Gives the point where a diagram line meets one of the module's three port controls, and exposes
 * a fill brush that defaults to opaque near-black. For off-port points, GetPortPoint computes an
 * outward offset that gives each port its own lane. It then hands the offset to that port's
 * GetPoint, which converts the point into coordinates relative to the given element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Config.cDAQSync.Resources;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Interaction logic for DiagramModule.xaml
    /// </summary>
    public partial class DiagramModule : UserControl
    {
        const double LaneStart = 7.0;
        const double LaneWidth = 6.0;
        const double numberOfPorts = 3.0;

        public DiagramModule()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty FillColorProperty =
            DependencyProperty.Register("FillColor", typeof(SolidColorBrush), typeof(DiagramModule),
            new PropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 20, 20, 20))));
        public SolidColorBrush FillColor
        {
            get { return (SolidColorBrush)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }

        public Point GetPortPoint(uint portNumber, PortSide portSide, PortPathPoint portPathPoint, UIElement relativeTo)
        {
            double offset = 0;
            if (portPathPoint == PortPathPoint.OffPort)
            {
                // Port 0 gets 7 + 6·2 = 19, port 1 gets 13 and port 2 gets 7, so the lanes sit
                // apart outside the port border on the chosen side.
                offset = LaneStart + LaneWidth * (Math.Abs(numberOfPorts - portNumber - 1));
            }

            switch (portNumber)
            {
                case 0:
                    return port0.GetPoint(portSide, offset, relativeTo);
                case 1:
                    return port1.GetPoint(portSide, offset, relativeTo);
                case 2:
                    return port2.GetPoint(portSide, offset, relativeTo);
            }
            // Port numbers above 2 fall back to port 0.
            return port0.GetPoint(portSide, offset, relativeTo);
        }
    }
}
