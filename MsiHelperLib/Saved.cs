/*
 * Snapshots a MultiScaleImage's viewport width, origin, margin and actual width, together with the
 * list of saved items.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;

namespace MsiHelperLib
{
    public class Saved
    {
        public double msiViewportWidth;
        public Point msiViewportOrigin;
        public Thickness msiMargin;
        public double msiActualWidth;
        public List<ItemToSave> lstSave;

        public Saved() { }
        public Saved(MultiScaleImage msi, List<ItemToSave> lstSave)
        {
            // Keeps the caller's list itself, so later changes to it show here.
            this.lstSave = lstSave;

            this.msiViewportWidth = msi.ViewportWidth;
            this.msiViewportOrigin = msi.ViewportOrigin;
            this.msiMargin = msi.Margin;
            this.msiActualWidth = msi.ActualWidth;
        }
    }
}
