// Stand-in for Silverlight's XAML loading: builds a page from the XAML embedded in its assembly.
// Creates the elements, sets the attributes the stand-in models (the others, and property elements
// such as Grid.RowDefinitions, are passed over), adds children, registers names for FindName and
// wires event attributes to the page's methods.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    static class Xaml
    {
        static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly string[] namespaces = { "System.Windows.Controls", "System.Windows" };

        // resourceLocator is "/Assembly;component/Page.xaml".
        internal static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == parts[0]);
            using (Stream stream = assembly.GetManifestResourceStream(parts[1]))
                Apply(component, XElement.Load(stream), component);
        }

        static void Apply(object target, XElement element, object page)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name == x + "Name")
                    ((FrameworkElement)page).RegisterName(attribute.Value, target);
                if (attribute.Name.Namespace != XNamespace.None || name.Contains("."))
                    continue;
                EventInfo ev = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                if (ev != null)
                    ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, page,
                        page.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                else if (property != null && property.CanWrite)
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType), null);
            }

            foreach (XElement childElement in element.Elements().Where(e => !e.Name.LocalName.Contains(".")))
            {
                // A child is matched by its local name alone against public types in these two
                // namespaces. Its XML namespace is ignored, so types that Silverlight finds
                // through other xmlns mappings are not found.
                Type type = typeof(UIElement).Assembly.GetTypes().First(t => t.IsPublic && t.Name == childElement.Name.LocalName && namespaces.Contains(t.Namespace));
                object child = Activator.CreateInstance(type);
                Apply(child, childElement, page);
                if (target is Panel)
                    ((Panel)target).Children.Add((UIElement)child);
                else if (target is ItemsControl)
                    ((ItemsControl)target).Items.Add(child);
                else if (target is ContentControl)
                    ((ContentControl)target).Content = child;
                else if (target is UserControl)
                    ((UserControl)target).Content = (UIElement)child;
            }
        }

        /// <summary>
        /// Types with no case here, such as Brush, go to ChangeType, which throws
        /// InvalidCastException for them. Silverlight turns a colour name into a SolidColorBrush.
        /// </summary>
        static object Convert(string value, Type type)
        {
            if (type == typeof(object))
                return value;
            if (type.IsEnum)
                return Enum.Parse(type, value);
            if (type == typeof(Thickness))
            {
                double[] n = value.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return n.Length == 1 ? new Thickness(n[0]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
