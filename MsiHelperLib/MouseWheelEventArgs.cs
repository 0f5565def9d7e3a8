/*
 * Carries a mouse wheel delta to handlers, with a Handled flag that starts false and that handlers
 * may set to mark the event consumed.
 */
using System;

namespace MsiHelperLib
{
    public class MouseWheelEventArgs : EventArgs
    {
        private double delta;
        private bool handled = false;

        public MouseWheelEventArgs(double delta)
        {
            this.delta = delta;
        }
        
        public double Delta
        {
            get { return this.delta; }
        }

        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }
    }
}
