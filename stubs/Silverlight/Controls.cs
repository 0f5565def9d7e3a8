// Stand-in for Silverlight's System.Windows.Controls and its SDK controls (ChildWindow, DataGrid,
// PagedCollectionView): the properties hold their values and the events are raised where the code
// relies on them; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class UIElementCollection : Collection<UIElement>
    {
        readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner) { this.owner = owner; }

        /// <summary>
        /// An element that already has a parent is taken over here without complaint. Silverlight
        /// throws InvalidOperationException for it.
        /// </summary>
        protected override void InsertItem(int index, UIElement item)
        {
            owner.Adopt(item);
            base.InsertItem(index, item);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; private set; }
    }

    public class Canvas : Panel { }
    public class Grid : Panel { }
    public class StackPanel : Panel { }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
        public int TabIndex { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
    }

    public class ContentControl : Control
    {
        object content;

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                Adopt(value);
            }
        }
    }

    public class UserControl : Control
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set
            {
                content = value;
                Adopt(value);
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextChangedEventArgs : RoutedEventArgs { }
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        string text = "";

        public int MaxLength { get; set; }
        public event TextChangedEventHandler TextChanged;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                // This is raised on every set, even with the same text. Silverlight raises
                // TextChanged only when the text changes.
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
    }

    public class Button : ButtonBase { }
    public class CheckBox : ToggleButton { }
    public class ComboBox : Selector { }
    public class ComboBoxItem : ContentControl { }

    /// <summary>
    /// These args carry no AddedItems or RemovedItems, which Silverlight's
    /// SelectionChangedEventArgs has.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public sealed class ItemCollection : IEnumerable
    {
        readonly ItemsControl owner;
        readonly List<object> items = new List<object>();

        internal ItemCollection(ItemsControl owner) { this.owner = owner; }

        // Reflects ItemsSource when it is set.
        IList<object> View { get { return owner.ItemsSource != null ? owner.ItemsSource.Cast<object>().ToList() : items; } }

        public int Count { get { return View.Count; } }
        public object this[int index] { get { return View[index]; } }
        /// <summary>
        /// While ItemsSource is set, the item goes to a list that is not shown. Silverlight throws
        /// InvalidOperationException in that case.
        /// </summary>
        public void Add(object item) { items.Add(item); }
        public IEnumerator GetEnumerator() { return View.GetEnumerator(); }
    }

    public class ItemsControl : Control
    {
        public ItemsControl() { Items = new ItemCollection(this); }
        public IEnumerable ItemsSource { get; set; }
        public ItemCollection Items { get; private set; }
    }

    public class MultiScaleImage : FrameworkElement
    {
        double viewportWidth = 1;
        Point viewportOrigin;

        // Keeps the tile source; no image is fetched.
        public MultiScaleTileSource Source { get; set; }
        public event RoutedEventHandler ViewportChanged;

        public double ViewportWidth
        {
            get { return viewportWidth; }
            set { viewportWidth = value; ViewportChanged?.Invoke(this, new RoutedEventArgs()); }
        }

        public Point ViewportOrigin
        {
            get { return viewportOrigin; }
            set { viewportOrigin = value; ViewportChanged?.Invoke(this, new RoutedEventArgs()); }
        }

        // Logical units are fractions of the image width on both axes.
        public Point ElementToLogicalPoint(Point elementPoint)
        {
            return new Point(
                viewportOrigin.X + elementPoint.X / ActualWidth * viewportWidth,
                viewportOrigin.Y + elementPoint.Y / ActualWidth * viewportWidth);
        }

        // The logical point stays where it is on the element.
        public void ZoomAboutLogicalPoint(double zoomIncrementFactor, double zoomCenterLogicalX, double zoomCenterLogicalY)
        {
            // The viewport jumps at once and ViewportChanged comes once. Silverlight animates the
            // zoom unless UseSprings is false.
            viewportWidth /= zoomIncrementFactor;
            viewportOrigin = new Point(
                zoomCenterLogicalX - (zoomCenterLogicalX - viewportOrigin.X) / zoomIncrementFactor,
                zoomCenterLogicalY - (zoomCenterLogicalY - viewportOrigin.Y) / zoomIncrementFactor);
            ViewportChanged?.Invoke(this, new RoutedEventArgs());
        }
    }

    public static class ToolTipService
    {
        public static void SetToolTip(DependencyObject element, object value) { element.toolTip = value; }
        public static object GetToolTip(DependencyObject element) { return element.toolTip; }
    }

    public class ChildWindow : ContentControl
    {
        bool? dialogResult;

        // The open windows, where the host and a test can reach them.
        public static readonly List<ChildWindow> OpenWindows = new List<ChildWindow>();

        public object Title { get; set; }
        public event EventHandler<CancelEventArgs> Closing;
        public event EventHandler Closed;

        public void Show() { OpenWindows.Add(this); }

        // Every set while the window is open closes it, unless Closing cancels.
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                if (!OpenWindows.Contains(this))
                    return;
                CancelEventArgs e = new CancelEventArgs();
                Closing?.Invoke(this, e);
                if (e.Cancel)
                    return;
                OpenWindows.Remove(this);
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class DataGridRow : Control { }

    public class DataGridCellEditEndingEventArgs : EventArgs
    {
        public DataGridCellEditEndingEventArgs(FrameworkElement editingElement, DataGridRow row) { EditingElement = editingElement; Row = row; }
        public FrameworkElement EditingElement { get; private set; }
        public DataGridRow Row { get; private set; }
    }

    public class DataGrid : Control
    {
        readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();
        IEnumerable itemsSource;

        public DataGrid()
        {
            selectedItems.CollectionChanged += (sender, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler<DataGridCellEditEndingEventArgs> CellEditEnding;

        // Adding to or removing from it selects or deselects rows.
        public IList SelectedItems { get { return selectedItems; } }
        /// <summary>
        /// Always true here. Silverlight's DataGrid gives false while there are validation errors.
        /// </summary>
        public bool IsValid { get { return true; } }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                if (selectedItems.Count > 0)
                    selectedItems.Clear();
            }
        }

        // Commits an edit of the row showing item, made in editingElement.
        public void CommitCellEdit(object item, FrameworkElement editingElement)
        {
            UIElement.Raise(() => CellEditEnding?.Invoke(this, new DataGridCellEditEndingEventArgs(editingElement, new DataGridRow { DataContext = item })));
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        // A click as the user makes it; a disabled button takes none.
        public void RaiseClick()
        {
            if (IsEnabled)
                UIElement.Raise(OnClick);
        }

        protected virtual void OnClick() { Click?.Invoke(this, new RoutedEventArgs()); }
    }

    public class ToggleButton : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        protected override void OnClick()
        {
            // From null this gives true, and no Checked or Unchecked event is raised. Silverlight
            // goes from null to false and raises those events.
            IsChecked = IsChecked != true;
            base.OnClick();
        }
    }

    public class Selector : ItemsControl
    {
        object selectedItem;
        int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { Select(value, value >= 0 ? Items[value] : null); }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set { Select(Items.Cast<object>().ToList().IndexOf(value), value); }
        }

        // With no value path, the selected item.
        public object SelectedValue { get { return selectedItem; } }

        void Select(int index, object item)
        {
            selectedIndex = index;
            selectedItem = item;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }
    }
}

namespace System.Windows.Data
{
    public class PagedCollectionView : IEnumerable
    {
        readonly List<object> items;

        public PagedCollectionView(IEnumerable source) { items = source.Cast<object>().ToList(); }

        /// <summary>
        /// Groups are only held. Enumeration gives the items as copied, ungrouped and unpaged, and
        /// later source changes are not seen, unlike Silverlight.
        /// </summary>
        public ObservableCollection<GroupDescription> GroupDescriptions { get; } = new ObservableCollection<GroupDescription>();
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class PropertyGroupDescription : GroupDescription
    {
        public PropertyGroupDescription(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; private set; }
    }
}

namespace System.ComponentModel
{
    public abstract class GroupDescription { }
}
