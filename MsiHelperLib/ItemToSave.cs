/*
 * Flattens a drawn Path and its textual info into plain strings, numbers and points so it can be
 * stored and later rebuilt by GeometryInfo. Brushes and geometry are kept as full type names and
 * colors as "A,R,G,B" strings. The shape is kept as a list of points filled by UpdatePointList.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MsiHelperLib;

namespace MsiHelperLib
{
    public class ItemToSave
    {
        public string strStrokeBrush;
        public string strFillBrush;
        public double strokeThickness;
        public double opacity;
        public string strTypeGeometry;
        public string strColorStroke;
        public string strColorFill;
        public List<Point> lstPoint;
        public PathTextualInfo pathTextualInfo;

        public ItemToSave() { }
        public ItemToSave(Path path, PathTextualInfo pathTextualInfo)
        {
            this.pathTextualInfo = pathTextualInfo;
            // Must exist before UpdatePointList runs, since that method appends to it.
            this.lstPoint = new List<Point>();

            this.strStrokeBrush = path.Stroke.GetType().FullName;
            this.strFillBrush = path.Fill.GetType().FullName;
            this.strokeThickness = path.StrokeThickness;
            this.opacity = path.Opacity;
            this.strTypeGeometry = path.Data.GetType().FullName;

            // Both brushes are read as SolidColorBrush, the only brush type GeometryInfo maps
            // back.
            Color c1 = (path.Stroke as SolidColorBrush).Color;
            Color c2 = (path.Fill as SolidColorBrush).Color;
            this.strColorStroke = string.Format("{0},{1},{2},{3}", c1.A, c1.R, c1.G, c1.B);
            this.strColorFill = string.Format("{0},{1},{2},{3}", c2.A, c2.R, c2.G, c2.B);

            UpdatePointList(path);
        }

        protected virtual void UpdatePointList(Path path)
        {
            if (path.Data != null)
            {
                switch (path.Data.GetType().FullName)
                {
                    case "System.Windows.Media.RectangleGeometry":
                        Rect r = (path.Data as RectangleGeometry).Rect;
                        // A rectangle is stored by two corners: Rect(10, 20, 30, 40) gives (10,
                        // 20) and (40, 60). Other geometry types add no points.
                        this.lstPoint.AddRange(new List<Point>() {
                                        new Point(r.Left, r.Top),
                                        new Point(r.Right, r.Bottom)
                                    });
                        break;
                }
            }
        }
    }
}
