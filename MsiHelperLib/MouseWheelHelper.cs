using System;
using System.Windows;

namespace MsiHelperLib
{
  /// <summary>
  /// Raises Moved with the delta of each mouse wheel turn on the element. A listener that sets
  /// Handled marks that wheel event handled.
  /// </summary>
  public class MouseWheelHelper
  {
    public MouseWheelHelper(UIElement element)
    {
      element.MouseWheel += delegate(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
          MouseWheelEventArgs args = new MouseWheelEventArgs(e.Delta);
          if (Moved != null)
            Moved(this, args);
          if (args.Handled)
            e.Handled = true;
        };
    }

    public event EventHandler<MouseWheelEventArgs> Moved;
  }
}
