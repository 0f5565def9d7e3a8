/*
 * Carries a single flag saying whether a selection was made.
 */
using System;

namespace MsiHelperLib
{
    public class SelectedEventArgs : EventArgs
    {
        public bool Selected { get; private set; }

        public SelectedEventArgs(bool selected)
        {
            this.Selected = selected;
        }
    }
}
