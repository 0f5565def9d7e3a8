/*
 * Rebuilds drawing style from an ItemToSave. Brush type names are mapped back to types and the
 * "A,R,G,B" color strings are parsed. Each brush is created by passing its color to the brush
 * type's constructor. The geometry is kept only as a Type, and the saved points are not read here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MsiHelperLib;

namespace MsiHelperLib
{
    public class GeometryInfo
    {
        public Brush strokeBrush;
        public Brush fillBrush;
        public double strokeThickness;
        public double opacity;
        public Type typeGeometry;

        public GeometryInfo() { }

        public GeometryInfo(ItemToSave itemToSave)
        {
            this.strokeBrush = Activator.CreateInstance(GetTypeByName(itemToSave.strStrokeBrush), new object[] { GetColor(itemToSave.strColorStroke) }) as Brush;
            this.fillBrush = Activator.CreateInstance(GetTypeByName(itemToSave.strFillBrush), new object[] { GetColor(itemToSave.strColorFill) }) as Brush;
            this.strokeThickness = itemToSave.strokeThickness;
            this.opacity = itemToSave.opacity;

            this.typeGeometry = GetTypeByName(itemToSave.strTypeGeometry);
        }

        protected virtual Type GetTypeByName(string typeName)
        {
            // Only the two type names ItemToSave writes for solid brushes and rectangles are
            // recognized; any other name yields null.
            switch (typeName)
            {
                case "System.Windows.Media.SolidColorBrush":
                    return typeof(SolidColorBrush);
                case "System.Windows.Media.RectangleGeometry":
                    return typeof(RectangleGeometry);
            }
            return null;
        }

        private static Color GetColor(string strColor)
        {
            // A null or empty string leaves the color transparent.
            Color c = Colors.Transparent;
            if (!string.IsNullOrEmpty(strColor))
            {
                // Parts are read in ItemToSave's order A,R,G,B, so "255,255,0,0" gives opaque red;
                // each must parse as a byte from 0 to 255.
                string[] arrStrColors = strColor.Split(',');
                c = Color.FromArgb(
                    byte.Parse(arrStrColors[0]),
                    byte.Parse(arrStrColors[1]),
                    byte.Parse(arrStrColors[2]),
                    byte.Parse(arrStrColors[3])
                    );
            }
            return c;
        }
    }
}
