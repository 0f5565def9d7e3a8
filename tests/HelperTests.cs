/*
 * Tests MsiHelper on its own, without MainPage or the service. Viewer builds a helper over a fresh
 * MultiScaleImage, Canvas and DataGrid, counts its HasEdited, MsiChanged and SelectionChanged
 * events, and gives it an image source. Each test runs on a UI thread with a new dispatcher and
 * drives the controls through raised mouse events, dialog buttons and grid cell commits. It then
 * checks the viewport, the canvas's Path children, the grid rows and the helper's layer list.
 * Saved markup is read from saved.xml and fed to ProcessLoadedEditInfo, so several tests start
 * from the same two rectangles, Bridge and Ferry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Linq;
using MsiHelperLib;
using Path = System.Windows.Shapes.Path;
using Xunit;

namespace Tests
{
    // A MsiHelper on the kinds of controls MainPage hands it, driven as a user would.
    class Viewer
    {
        /// <summary>
        /// The expected viewport values in the tests divide pixel positions and offsets by this
        /// 1024-pixel width.
        /// </summary>
        public readonly MultiScaleImage Msi = new MultiScaleImage { Width = 1024 };
        public readonly Canvas Canvas = new Canvas();
        public readonly DataGrid Grid = new DataGrid();
        public readonly MsiHelper Helper;
        /// <summary>
        /// Tests reset these counters to zero just before the step they check, so earlier drawing
        /// does not count.
        /// </summary>
        public int Edits, ViewportChanges;
        /// <summary>
        /// Each SelectionChanged appends its Selected flag in order, so L9 can check a select
        /// followed by a clear.
        /// </summary>
        public List<bool> Selections = new List<bool>();

        public Viewer()
        {
            // Handlers are attached before Source is set, so any event raised while the source is
            // set is counted too.
            Helper = new MsiHelper(Msi, Canvas, Grid);
            Helper.HasEdited += (sender, e) => Edits++;
            Helper.MsiChanged += (sender, e) => ViewportChanges++;
            Helper.SelectionChanged += (sender, e) => Selections.Add(e.Selected);
            Helper.Source = new Uri("http://localhost/images/harbour.xml");
        }

        public Path[] Paths { get { return Canvas.Children.OfType<Path>().ToArray(); } }
        /// <summary>
        /// The grid's ItemsSource is a PagedCollectionView grouped by layer, as L4 checks; it is
        /// read through as PathTextualInfo rows.
        /// </summary>
        public PathTextualInfo[] Rows { get { return Grid.ItemsSource.Cast<PathTextualInfo>().ToArray(); } }

        /// <summary>
        /// Feeds the text of saved.xml to the helper as if it had come from the service.
        /// </summary>
        public void Restore() { Helper.ProcessLoadedEditInfo(File.ReadAllText("saved.xml")); }

        // Drags on the canvas in edit mode and gives the description dialog that opens.
        public DescriptionChildWindow Draw(double x1, double y1, double x2, double y2)
        {
            // Edit mode stays on after this, so tests that then pan or zoom must turn it off, as
            // L10 does.
            Helper.IsEdit = true;
            Canvas.RaiseMouseLeftButtonDown(new Point(x1, y1));
            // The drag passes through its midpoint, so the helper sees two moves before release;
            // L4 checks that this still yields a single rectangle.
            Canvas.RaiseMouseMove(new Point((x1 + x2) / 2, (y1 + y2) / 2));
            Canvas.RaiseMouseMove(new Point(x2, y2));
            Canvas.RaiseMouseLeftButtonUp(new Point(x2, y2));
            return (DescriptionChildWindow)ChildWindow.OpenWindows.Last();
        }

        /// <summary>
        /// Types into txbLayer, the box that L5 shows is visible when there are no layers yet or
        /// when new-layer is checked.
        /// </summary>
        public static void Ok(DescriptionChildWindow dialog, string layer, string title)
        {
            ((TextBox)dialog.FindName("txbLayer")).Text = layer;
            ((TextBox)dialog.FindName("txbTitle")).Text = title;
            ((Button)dialog.FindName("OKButton")).RaiseClick();
        }

        public void Click(UIElement element, double x, double y)
        {
            // The move comes first so the helper has the pointer's position before the press.
            // Press and release at the same point then act as a click: a zoom on the image, or a
            // delete on the canvas in edit mode.
            element.RaiseMouseMove(new Point(x, y));
            element.RaiseMouseLeftButtonDown(new Point(x, y));
            element.RaiseMouseLeftButtonUp(new Point(x, y));
        }
    }

    public class HelperTests
    {
        static void WithViewer(Action<Viewer> test)
        {
            Ui.OnUiThread(() =>
            {
                // A dispatcher is created on the test thread before any control exists, as
                // SlHost.Host.Start does.
                new Dispatcher();
                test(new Viewer());
            });
        }

        static Color StrokeColor(Path path) { return ((SolidColorBrush)path.Stroke).Color; }

        [Fact]
        public void L1_DragPansAgainstTheDrag()
        {
            WithViewer(v =>
            {
                // The origin starts at (0,0) and the width is set to 0.5. The counter is reset so
                // that only changes from the drag count.
                v.Msi.ViewportWidth = 0.5;
                v.ViewportChanges = 0;
                v.Msi.RaiseMouseLeftButtonDown(new Point(300, 300));
                v.Msi.RaiseMouseMove(new Point(400, 250));
                v.Msi.RaiseMouseLeftButtonUp(new Point(400, 250));
                // The drag moved 100 px right and 50 px up, and the origin moves the other way.
                // With 1024 px spanning 0.5 of the image width, X = -100/1024*0.5 ≈ -0.0488 and Y
                // = 50/1024*0.5 ≈ 0.0244; the zoom is unchanged.
                Assert.Equal(-100 / 1024.0 * 0.5, v.Msi.ViewportOrigin.X, 10);
                Assert.Equal(50 / 1024.0 * 0.5, v.Msi.ViewportOrigin.Y, 10);
                Assert.Equal(0.5, v.Msi.ViewportWidth);
                Assert.True(v.ViewportChanges > 0);
            });
        }

        [Fact]
        public void L2_ClickZoomsInAndShiftClickOutNeverBelowOneTenth()
        {
            WithViewer(v =>
            {
                // At width 1, the click at (512,256) is the image point (0.5,0.25), since both
                // axes are divided by the 1024 width. Zooming in by 2 about it gives width 0.5 and
                // origin (0.5-0.25, 0.25-0.125) = (0.25,0.125).
                v.Click(v.Msi, 512, 256);
                Assert.Equal(0.5, v.Msi.ViewportWidth, 10);
                Assert.Equal(new Point(0.25, 0.125), v.Msi.ViewportOrigin);
                // Shift is held for the zoom-out clicks and released below, so later clicks zoom
                // in again.
                Keyboard.Modifiers = ModifierKeys.Shift;
                v.Click(v.Msi, 512, 256);
                Assert.Equal(1, v.Msi.ViewportWidth, 10);
                // Five more shift-clicks would double 1 up to 32, but the width must stop at 10,
                // where the image is a tenth of the control's width.
                for (int i = 0; i < 5; i++)
                    v.Click(v.Msi, 100, 100);
                Keyboard.Modifiers = ModifierKeys.None;
                Assert.Equal(10, v.Msi.ViewportWidth, 10);
            });
        }

        [Fact]
        public void L3_WheelZoomsAndIsHandledOnAnImageWithNothingSaved()
        {
            WithViewer(v =>
            {
                // Puts the pointer at (512,0), the image point (0.5,0), which becomes the centre
                // of zooming.
                v.Msi.RaiseMouseMove(new Point(512, 0));
                Assert.True(v.Msi.RaiseMouseWheel(120));
                // One notch of 120 zooms in by 1.3, giving width 1/1.3 ≈ 0.769 and origin X
                // 0.5-0.5/1.3 ≈ 0.115, so the point under the pointer stays fixed. A notch of -120
                // zooms back out by the same factor.
                Assert.Equal(1 / 1.3, v.Msi.ViewportWidth, 10);
                Assert.Equal(0.5 - 0.5 / 1.3, v.Msi.ViewportOrigin.X, 10);
                Assert.True(v.Msi.RaiseMouseWheel(-120));
                Assert.Equal(1, v.Msi.ViewportWidth, 10);
                // A second helper, on a control whose Source was never set, must report the wheel
                // event handled too.
                MultiScaleImage msi = new MultiScaleImage { Width = 1024 };
                new MsiHelper(msi, new Canvas(), new DataGrid());
                Assert.True(msi.RaiseMouseWheel(120));
            });
        }

        [Fact]
        public void L4_DragDrawsOneRectangleAndOkKeepsIt()
        {
            WithViewer(v =>
            {
                // The helper's drawing settings are set directly. The new rectangle must take
                // them, using the very same brush objects.
                v.Helper.geometryInfoObj.strokeThickness = 3;
                v.Helper.geometryInfoObj.opacity = 0.4;
                Brush stroke = v.Helper.geometryInfoObj.strokeBrush, fill = v.Helper.geometryInfoObj.fillBrush;
                DescriptionChildWindow dialog = v.Draw(100, 100, 200, 180);
                Path path = v.Paths.Single();
                // A drag from (100,100) to (200,180) gives Rect(100,100,100,80), that is 200-100
                // wide and 180-100 high. HasEdited has already fired before the dialog is
                // answered.
                Assert.Equal(new Rect(100, 100, 100, 80), ((RectangleGeometry)path.Data).Rect);
                Assert.Same(stroke, path.Stroke);
                Assert.Same(fill, path.Fill);
                Assert.Equal(3, path.StrokeThickness);
                Assert.Equal(0.4, path.Opacity);
                Assert.True(v.Edits > 0);

                ((TextBox)dialog.FindName("txbDescription")).Text = "Stone arch";
                Viewer.Ok(dialog, "Roads", "Bridge");
                // OK closes the dialog and keeps the same Path. It adds one row with Visible true
                // and files its layer in lstLayer.
                Assert.DoesNotContain(dialog, ChildWindow.OpenWindows);
                Assert.Same(path, v.Paths.Single());
                PathTextualInfo row = v.Rows.Single();
                Assert.Equal(new object[] { "Roads", "Bridge", "Stone arch", true }, new object[] { row.Layer, row.Title, row.Description, row.Visible });
                Assert.Equal("Layer", ((PropertyGroupDescription)((PagedCollectionView)v.Grid.ItemsSource).GroupDescriptions.Single()).PropertyName);
                Assert.Equal(new[] { "Roads" }, v.Helper.lstLayer);
            });
        }

        [Fact]
        public void L4_CancelRemovesTheDrawnRectangle()
        {
            WithViewer(v =>
            {
                DescriptionChildWindow dialog = v.Draw(100, 100, 200, 180);
                ((Button)dialog.FindName("CancelButton")).RaiseClick();
                // Cancel removes the rectangle that was drawn and adds no row.
                Assert.Empty(v.Paths);
                Assert.Empty(v.Rows);
                Assert.DoesNotContain(dialog, ChildWindow.OpenWindows);
            });
        }

        [Fact]
        public void L5_DialogWithNoLayersIsForcedIntoNewLayerMode()
        {
            WithViewer(v =>
            {
                // Before any rectangle there is no layer to pick. The dialog must start with
                // new-layer checked, its check box and layer list hidden, and only the text box
                // shown.
                DescriptionChildWindow dialog = v.Draw(10, 10, 50, 50);
                CheckBox newLayer = (CheckBox)dialog.FindName("ckbNewLayer");
                Assert.True(newLayer.IsChecked);
                Assert.Equal(Visibility.Collapsed, newLayer.Visibility);
                Assert.Equal(Visibility.Collapsed, ((ComboBox)dialog.FindName("cbxLayer")).Visibility);
                Assert.Equal(Visibility.Visible, ((TextBox)dialog.FindName("txbLayer")).Visibility);
            });
        }

        [Fact]
        public void L5_LayerIsPickedFromExistingOnesOrTypedWhenNew()
        {
            WithViewer(v =>
            {
                Viewer.Ok(v.Draw(10, 10, 50, 50), "Roads", "Bridge");
                // After one rectangle in Roads, the second dialog offers Roads in its list. The
                // check box switches between the text box and the list, and picking index 0 files
                // the new rectangle under Roads.
                DescriptionChildWindow dialog = v.Draw(100, 100, 150, 150);
                ComboBox layers = (ComboBox)dialog.FindName("cbxLayer");
                CheckBox newLayer = (CheckBox)dialog.FindName("ckbNewLayer");
                Assert.Equal(Visibility.Visible, newLayer.Visibility);
                Assert.Equal(new[] { "Roads" }, layers.Items.Cast<string>());
                newLayer.RaiseClick();
                Assert.Equal(Visibility.Visible, ((TextBox)dialog.FindName("txbLayer")).Visibility);
                newLayer.RaiseClick();
                Assert.Equal(Visibility.Visible, layers.Visibility);
                layers.SelectedIndex = 0;
                ((TextBox)dialog.FindName("txbTitle")).Text = "Tower";
                ((Button)dialog.FindName("OKButton")).RaiseClick();
                Assert.Equal(new[] { "Roads", "Roads" }, v.Rows.Select(r => r.Layer));
            });
        }

        [Fact]
        public void L5_OkWithEmptyFieldsNamesEachAndKeepsTheDialogOpen()
        {
            WithViewer(v =>
            {
                DescriptionChildWindow dialog = v.Draw(10, 10, 50, 50);
                TextWriter stderr = Console.Error;
                StringWriter errors = Ui.CaptureErrors();
                try
                {
                    // OK with both fields empty must name each empty field on stderr and keep the
                    // dialog open. The captured text is cleared so that the second try is judged
                    // only on its own output.
                    Viewer.Ok(dialog, "", "");
                    Assert.Contains("Layer is empty", errors.ToString());
                    Assert.Contains("Title is empty", errors.ToString());
                    Assert.Contains(dialog, ChildWindow.OpenWindows);
                    errors.GetStringBuilder().Clear();
                    Viewer.Ok(dialog, "Roads", "");
                    Assert.DoesNotContain("Layer is empty", errors.ToString());
                    Assert.Contains("Title is empty", errors.ToString());
                }
                finally { Console.SetError(stderr); }
                Viewer.Ok(dialog, "Roads", "Bridge");
                Assert.DoesNotContain(dialog, ChildWindow.OpenWindows);
                Assert.Single(v.Rows);
            });
        }

        [Fact]
        public void L5_TextReachingFiftyCharactersTurnsTheBorderRed()
        {
            WithViewer(v =>
            {
                TextBox title = (TextBox)v.Draw(10, 10, 50, 50).FindName("txbTitle");
                Brush border = title.BorderBrush;
                // At 50 characters the border turns red and a tooltip appears. At 49 the very
                // brush the box had before must come back, and the tooltip is removed.
                title.Text = new string('a', 50);
                Assert.Equal(Colors.Red, ((SolidColorBrush)title.BorderBrush).Color);
                Assert.NotNull(ToolTipService.GetToolTip(title));
                title.Text = new string('a', 49);
                Assert.Same(border, title.BorderBrush);
                Assert.Null(ToolTipService.GetToolTip(title));
            });
        }

        [Fact]
        public void L6_ClickInsideARectangleDeletesItButNotOnItsEdge()
        {
            WithViewer(v =>
            {
                Viewer.Ok(v.Draw(100, 100, 200, 180), "Roads", "Bridge");
                v.Edits = 0;
                // The rectangle spans (100,100) to (200,180), and edit mode is still on from Draw.
                // A click at x = 100 lies on its left edge and must leave it in place. A click at
                // (150,150) is inside and removes both the rectangle and its row.
                v.Click(v.Canvas, 100, 150);
                Assert.Single(v.Paths);
                v.Click(v.Canvas, 150, 150);
                Assert.Empty(v.Paths);
                Assert.Empty(v.Rows);
                Assert.True(v.Edits > 0);
            });
        }

        [Fact]
        public void L7_RemoveSelectedRemovesTheSelectedRows()
        {
            WithViewer(v =>
            {
                v.Restore();
                // Restore gives two rows; Ferry is selected and RemoveSelected drops that row
                // together with its rectangle.
                v.Grid.SelectedItems.Add(v.Rows.First(r => r.Title == "Ferry"));
                v.Helper.RemoveSelected();
                Assert.Equal("Bridge", v.Rows.Single().Title);
                Assert.Single(v.Paths);
            });
        }

        [Fact]
        public void L8_VisibleCheckBoxHidesAndShowsTheRectangle()
        {
            WithViewer(v =>
            {
                Viewer.Ok(v.Draw(100, 100, 200, 180), "Roads", "Bridge");
                Path path = v.Paths.Single();
                Brush stroke = path.Stroke;
                v.Edits = 0;
                // Committing the row's Visible cell with an unchecked box hides the path and
                // clears the row's flag.
                v.Grid.CommitCellEdit(v.Rows.Single(), new CheckBox { IsChecked = false });
                Assert.Equal(Visibility.Collapsed, path.Visibility);
                Assert.False(v.Rows.Single().Visible);
                // The stroke is replaced before the path is shown again. Showing it must put back
                // the path's own stroke object, and each commit counts as one edit, two in all.
                path.Stroke = path.Fill;
                v.Grid.CommitCellEdit(v.Rows.Single(), new CheckBox { IsChecked = true });
                Assert.Equal(Visibility.Visible, path.Visibility);
                Assert.Same(stroke, path.Stroke);
                Assert.Equal(2, v.Edits);
            });
        }

        [Fact]
        public void L9_SelectedRectanglesBlinkOutsideEditMode()
        {
            WithViewer(v =>
            {
                v.Restore();
                // Edit mode is never turned on here, which is the case where selecting a row makes
                // its rectangle blink.
                Path bridge = v.Paths[0];
                Color stroke = StrokeColor(bridge), fill = ((SolidColorBrush)bridge.Fill).Color;
                v.Grid.SelectedItems.Add(v.Rows.First(r => r.Title == "Bridge"));
                Assert.Equal(new[] { true }, v.Selections);
                DateTime start = DateTime.UtcNow;
                // The stroke must swap to the fill colour and then back. The time from selecting
                // to the return of the stroke must lie between 0.35 and 1.5 seconds.
                Assert.True(Ui.RunUntil(() => StrokeColor(bridge).Equals(fill), 2));
                Assert.True(Ui.RunUntil(() => StrokeColor(bridge).Equals(stroke), 2));
                TimeSpan highlighted = DateTime.UtcNow - start;
                Assert.InRange(highlighted.TotalSeconds, 0.35, 1.5);
                // Ferry is not selected and keeps its green stroke while Bridge blinks.
                Assert.Equal(Colors.Green, StrokeColor(v.Paths[1]));
                Assert.True(Ui.RunUntil(() => StrokeColor(bridge).Equals(fill), 2));
                // The selection is cleared while the stroke shows the fill colour. The stroke must
                // be restored at once, and Selected false must be reported.
                v.Grid.SelectedItems.Clear();
                Assert.Equal(stroke, StrokeColor(bridge));
                Assert.Equal(new[] { true, false }, v.Selections);
            });
        }

        [Fact]
        public void L10_RectanglesTakeTheNewTransformAfterPanAndZoom()
        {
            WithViewer(v =>
            {
                v.Restore();
                Viewer.Ok(v.Draw(50, 300, 90, 340), "Roads", "Kiosk");
                // Draw left edit mode on, so it is turned off here; the drag then pans and the
                // click zooms, as in L1 and L2.
                v.Helper.IsEdit = false;
                v.Msi.RaiseMouseLeftButtonDown(new Point(300, 300));
                v.Msi.RaiseMouseMove(new Point(350, 320));
                v.Msi.RaiseMouseLeftButtonUp(new Point(350, 320));
                v.Click(v.Msi, 500, 400);
                Viewer.Ok(v.Draw(100, 100, 200, 180), "Roads", "Gate");
                v.Helper.IsEdit = false;
                v.Msi.RaiseMouseWheel(120);
                // After a pan, a click zoom and a wheel zoom, all four rectangles must share the
                // helper's current MsiTransform. That covers the two restored ones and the two
                // drawn at different zooms.
                CompositeTransform expected = v.Helper.MsiTransform;
                Assert.Equal(4, v.Paths.Length);
                foreach (Path path in v.Paths)
                {
                    CompositeTransform t = (CompositeTransform)path.Data.Transform;
                    Assert.Equal(new[] { expected.TranslateX, expected.TranslateY, expected.ScaleX, expected.ScaleY },
                        new[] { t.TranslateX, t.TranslateY, t.ScaleX, t.ScaleY });
                }
            });
        }

        [Fact]
        public void L11_EditInfoToStringGivesABareSavedRoot()
        {
            WithViewer(v =>
            {
                v.Restore();
                // The text parses as a Saved root with no attributes, so it has no namespace
                // declarations either.
                XElement saved = XElement.Parse(v.Helper.EditInfoToString);
                Assert.Equal("Saved", saved.Name.ToString());
                Assert.Empty(saved.Attributes());
                // The viewport width, origin and control width are written as plain numbers in
                // child elements.
                Assert.Equal("1", (string)saved.Element("msiViewportWidth"));
                Assert.Equal("0.1", (string)saved.Element("msiViewportOrigin").Element("X"));
                Assert.Equal("1024", (string)saved.Element("msiActualWidth"));
                XElement[] items = saved.Element("lstSave").Elements("ItemToSave").ToArray();
                Assert.Equal(new[] { "Bridge", "Ferry" }, items.Select(i => (string)i.Element("pathTextualInfo").Element("Title")));
                Assert.Equal("255,0,0,255", (string)items[0].Element("strColorStroke"));
                Assert.Equal("System.Windows.Media.SolidColorBrush", (string)items[0].Element("strFillBrush"));
                Assert.Equal("System.Windows.Media.RectangleGeometry", (string)items[0].Element("strTypeGeometry"));
                // The leaf values are the two stored corners, (20,40) and (220,140). L12 shows
                // them restored as Rect(20,40,200,100).
                Assert.Equal(new[] { "20", "40", "220", "140" }, items[0].Element("lstPoint").Descendants().Where(e => !e.HasElements).Select(e => e.Value));
                // Ferry is stored hidden, which matches its Collapsed path in L12.
                Assert.Equal("false", (string)items[1].Element("pathTextualInfo").Element("Visible"));
            });
        }

        [Fact]
        public void L12_ProcessLoadedEditInfoRestoresScaledToTheControl()
        {
            WithViewer(v =>
            {
                v.Restore();
                Assert.Equal(1, v.Msi.ViewportWidth);
                Assert.Equal(new Point(0.1, 0.2), v.Msi.ViewportOrigin);
                // With the control 1024 wide, the stored corners come back as Rect(20,40,200,100),
                // that is 220-20 wide and 140-40 high, and Rect(400,80,120,100).
                Assert.Equal(new[] { new Rect(20, 40, 200, 100), new Rect(400, 80, 120, 100) }, v.Paths.Select(p => ((RectangleGeometry)p.Data).Rect));
                Assert.Equal(new[] { Visibility.Visible, Visibility.Collapsed }, v.Paths.Select(p => p.Visibility).ToArray());
                // Rows are compared after sorting, because the grouped view's order is not what
                // this checks.
                Assert.Equal(new[] { "Bridge", "Ferry" }, v.Rows.Select(r => r.Title).OrderBy(t => t));
                Assert.Equal(new[] { "Roads", "Boats" }, v.Helper.lstLayer);
                Assert.Equal(0.5, v.Paths[0].Opacity);
                Assert.Equal(Colors.Blue, StrokeColor(v.Paths[0]));
                // Restoring the viewport and shapes is not an edit, so HasEdited never fires.
                Assert.Equal(0, v.Edits);
            });
        }

        [Fact]
        public void L13_ImageChangeClearsRectanglesRowsAndLayers()
        {
            WithViewer(v =>
            {
                v.Restore();
                // Setting a new Source must clear rectangles, rows and layers without counting as
                // an edit.
                v.Helper.Source = new Uri("http://localhost/images/meadow.xml");
                Assert.Equal("http://localhost/images/meadow.xml", ((DeepZoomImageTileSource)v.Msi.Source).UriSource.ToString());
                Assert.Empty(v.Paths);
                Assert.Empty(v.Rows);
                Assert.Empty(v.Helper.lstLayer);
                Assert.Equal(0, v.Edits);
                v.Restore();
                // ImageChanged clears the same state without setting a new source.
                v.Helper.ImageChanged();
                Assert.Empty(v.Paths);
                Assert.Empty(v.Rows);
                Assert.Empty(v.Helper.lstLayer);
                // A drag on the image afterwards must still add no rectangle.
                v.Msi.RaiseMouseLeftButtonDown(new Point(10, 10));
                v.Msi.RaiseMouseMove(new Point(20, 20));
                Assert.Empty(v.Paths);
            });
        }
    }
}
