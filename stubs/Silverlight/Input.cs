// Stand-in for Silverlight's System.Windows.Input: the input carries the point it was raised with.
using System;

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        readonly Point position;

        public MouseEventArgs(Point position) { this.position = position; }

        // There is no layout, so the point is the same for every element.
        public Point GetPosition(UIElement relativeTo) { return position; }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        public MouseButtonEventArgs(Point position) : base(position) { }
    }

    public class MouseWheelEventArgs : RoutedEventArgs
    {
        public MouseWheelEventArgs(int delta) { Delta = delta; }
        public int Delta { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);

    [Flags]
    public enum ModifierKeys { None = 0, Alt = 1, Control = 2, Shift = 4 }

    public static class Keyboard
    {
        // Whatever the one raising the input set.
        public static ModifierKeys Modifiers { get; set; }
    }
}
