/*
 * Holds the layer, title, description and visibility entered for a drawn path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace MsiHelperLib
{
    public class PathTextualInfo
    {
        string layer;
        string title;
        string description;
        bool isVisible;

        public string Layer { get { return layer; } set { layer = value; } }
        public string Title { get { return title; } set { title = value; } }
        public string Description { get { return description; } set { description = value; } }
        public bool Visible { get { return isVisible; } set { isVisible = value; } }

        /// <summary>
        /// Leaves Visible false, unlike the three-argument constructor, which marks new info as
        /// visible.
        /// </summary>
        public PathTextualInfo() { }
        public PathTextualInfo(string layer, string title, string description)
        {
            this.Layer = layer;
            this.Title = title;
            this.Description = description;
            this.Visible = true;
        }
    }
}
