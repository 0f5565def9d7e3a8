/*
 * Drives a Deep Zoom MultiScaleImage with click-zoom, wheel-zoom and drag-pan, and lets users draw
 * rectangle annotations on an overlaid Canvas while in edit mode. Each drawn Path is stored in
 * geometry coordinates (logical coordinates times the control's ActualWidth) and shown through a
 * CompositeTransform that is rebuilt on every viewport change, so annotations follow panning and
 * zooming. Annotation text, visibility and layer live in dctPathTextualInfo and are shown in a
 * DataGrid grouped by layer. Selecting grid rows makes the matching paths blink on a
 * DispatcherTimer. EditInfoToString serializes the viewport and annotations to XML, and
 * ProcessLoadedEditInfo plus Restore rebuild them at the current control size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO;
using System.Xml.Serialization;
using Path = System.Windows.Shapes.Path;

namespace MsiHelperLib
{
  public class MsiHelper
  {
    /// <summary>
    /// msi and theCanvas must be assigned before IsEdit is set, because its setter calls Highlight,
    /// which enumerates the canvas children. A null or invalid dgdInfo leaves the grid, highlight
    /// timer and visibility handlers unwired.
    /// </summary>
    public MsiHelper(MultiScaleImage msi, Canvas theCanvas, DataGrid dgdInfo)
    {
      this.msi = msi;
      this.theCanvas = theCanvas;
      this.dgdInfo = dgdInfo;

      IsEdit = false;

      // Initialize geometryInfoObj
      geometryInfoObj.strokeBrush = defaultStrokeBrush;
      geometryInfoObj.fillBrush = defaultFillBrush;
      geometryInfoObj.opacity = defaultOpacity;
      geometryInfoObj.strokeThickness = defaultStrokeThickness;
      geometryInfoObj.typeGeometry = defaultGeometryType;

      // Get MultiScaleImage working
      msi.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
        {
          if (!IsEdit)
            {
              lastMouseDownPos = e.GetPosition(msi);
              // The viewport origin at press time is kept so each drag step offsets from the same
              // start rather than accumulating.
              lastMouseViewPort = msi.ViewportOrigin;
              mouseDown = true;
              msi.CaptureMouse();
            }
        };
      msi.MouseLeftButtonUp += delegate(object sender, MouseButtonEventArgs e)
        {
          // Any release on the image cancels a pending restore, so later viewport changes only
          // re-transform the existing paths.
          allowChange = false;
          if (!IsEdit)
            {
              // A release without any move in between counts as a click and zooms; after a drag
              // only the position is updated.
              if (!duringDrag)
                {
                  double zf = zoomFactor;

                  // Zoom in on left mouse up
                  bool bShiftKey = ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
                  // A plain click doubles the zoom and a shift-click halves it, e.g. zoomFactor 1
                  // becomes 2 or 0.5 before Zoom clamps it.
                  zf *= bShiftKey ? 1 / 2.0 : 2.0;
                  Zoom(zf, lastMousePos);
                }
              else
                lastMousePos = e.GetPosition(msi);

              duringDrag = false;
              mouseDown = false;
              msi.ReleaseMouseCapture();
            }
        };
      msi.MouseMove += delegate(object sender, MouseEventArgs e)
        {
          if (!IsEdit)
            {
              lastMousePos = e.GetPosition(msi);
              duringDrag = mouseDown;
              if (duringDrag)
                {
                  Point newPt = lastMouseViewPort;
                  // Pixel movement is converted to logical units by dividing by ActualWidth and
                  // multiplying by ViewportWidth; Y also uses ActualWidth because Deep Zoom
                  // logical units are relative to the image width. E.g. a 100 px drag on an 800 px
                  // control at ViewportWidth 0.5 moves the origin by 0.0625.
                  newPt.X += (lastMouseDownPos.X - lastMousePos.X) / msi.ActualWidth * msi.ViewportWidth;
                  newPt.Y += (lastMouseDownPos.Y - lastMousePos.Y) / msi.ActualWidth * msi.ViewportWidth;
                  msi.ViewportOrigin = newPt;
                }

              msi.ReleaseMouseCapture();
            }
        };
      MouseWheelHelper mwh = new MouseWheelHelper(msi);
      mwh.Moved += delegate(object sender, MouseWheelEventArgs e)
        {
          if (!IsEdit)
            {
              e.Handled = true; // Prevent container scrollviewer from zooming
              double zf = zoomFactor;
              // Each wheel notch scales the zoom by 1.3, or by 1/1.3 for negative deltas.
              zf *= e.Delta < 0 ? 1 / 1.3 : 1.3;
              Zoom(zf, lastMousePos);
              msi.ReleaseMouseCapture();
            }
        };
      msi.ViewportChanged += delegate(object sender, RoutedEventArgs e)
        {
          OnMsiChanged();

          // For client side event handling only
          if (MsiChanged != null)
            MsiChanged(this, EventArgs.Empty);
        };

      // Get Canvas working
      theCanvas.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
        {
          // GetCanvas is null outside edit mode, so drawing can only start in edit mode.
          Canvas theCanvas = GetCanvas(sender);
          if (theCanvas != null)
            {
              // drawStarted stays true until the first move draws a preview, which lets the
              // release tell a click from a drag.
              drawStarted = true;
              ptMouseDown = e.GetPosition(theCanvas);
            }
        };
      theCanvas.MouseMove += delegate(object sender, MouseEventArgs e)
        {
          // While dragging, each move replaces the preview rectangle; once a preview exists
          // drawStarted turns false so later calls remove the previous one first.
          if (GeometryInCanvas(e.GetPosition(GetCanvas(sender)), false))
            drawStarted = false;
        };
      theCanvas.MouseLeftButtonUp += delegate(object sender, MouseButtonEventArgs e)
        {
          Point pt = e.GetPosition(GetCanvas(sender));

          // A release with no move in between is a click, which in edit mode deletes every
          // rectangle under the point; after a drag the final rectangle is drawn and saved.
          if (drawStarted)
            {
              // Remove hit geometry if isEdit mode
              if (IsEdit)
                RemovePathByPoint(pt);
            }
          else
            GeometryInCanvas(pt, true);

          // Resetting to the sentinel stops moves without a button press from drawing.
          ptMouseDown = ptIdle;
        };

      // Get DataGrid working
      if (this.dgdInfo != null && this.dgdInfo.IsValid)
        {
          dgdInfo.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
            {
              if (!IsEdit)
                {
                  bool bItemSelected = dgdInfo.SelectedItems.Count > 0;

                  // Strokes are reset first so a stopped blink never leaves a path in its
                  // highlighted state.
                  Highlight(false);
                  if (bItemSelected)
                    dispTimer.Start();
                  else
                    {
                      dispTimer.Stop();
                      ticks = 0;
                    }

                  // For client side event handling only
                  if (SelectionChanged != null)
                    SelectionChanged(this, new SelectedEventArgs(bItemSelected));
                }
            };
          // The timer ticks every 0.1 s.
          dispTimer.Interval = new TimeSpan((long)(dispTimerIntervalInSec * TimeSpan.TicksPerSecond));
          dispTimer.Tick += delegate(object sender, EventArgs e)
            {
              // Change highlight status
              if (!IsEdit)
                {
                  // With highlightInterval 5, ticks 1 to 4 highlight and ticks 5 to 10 restore,
                  // then the count resets: a 1 s cycle, 0.4 s highlighted.
                  bool highlight = (++ticks < highlightInterval);
                  Highlight(highlight);
                  if (ticks == (2 * highlightInterval))
                    ticks = 0;
                }
            };
          dgdInfo.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(delegate(object sender, DataGridCellEditEndingEventArgs e)
            {
              CheckBox chkVisible = e.EditingElement as CheckBox;
              if (chkVisible != null)
                {
                  PathTextualInfo pathTextualInfo = e.Row.DataContext as PathTextualInfo;
                  if (pathTextualInfo != null)
                    {
                      pathTextualInfo.Visible = chkVisible.IsChecked.Value;
                      // Only the first path matching the row's layer and title has its visibility
                      // changed.
                      Path path = GetPathByTitle(pathTextualInfo.Layer, pathTextualInfo.Title)[0];
                      path.Visibility = (pathTextualInfo.Visible) ? Visibility.Visible : Visibility.Collapsed;
                      // The stored stroke is put back so a path hidden mid-blink does not keep the
                      // highlight stroke.
                      path.Stroke = dctBrush[path.GetHashCode()];

                      // For client side event handling only
                      if (HasEdited != null)
                        HasEdited(this, EventArgs.Empty);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Keeps zoomFactor as the cumulative zoom and passes ZoomAboutLogicalPoint the relative step,
    /// keeping the point under the cursor fixed. E.g. from 0.1 a request for 0.05 is clamped to
    /// 0.1, giving a step of 1, so nothing changes.
    /// </summary>
    void Zoom(double newzoom, Point actualPoint)
    {
      Point pt = msi.ElementToLogicalPoint(actualPoint);

      // Limit zoom out to no less than 10%
      if (newzoom < 0.1)
        newzoom = 0.1;

      msi.ZoomAboutLogicalPoint(newzoom / zoomFactor, pt.X, pt.Y);
      zoomFactor = newzoom;
    }

    public void ImageChanged()
    {
      ClearCurrentData();
    }

    /// <summary>
    /// Runs on every ViewportChanged: it either rebuilds annotations from loaded data or gives all
    /// current paths a fresh transform for the new viewport.
    /// </summary>
    void OnMsiChanged()
    {
      if (allowChange)
        Restore();
      else
        {
          // Update MSI Transform
          CompositeTransform ctf = MsiTransform;
          foreach (Path path in AllPaths)
            path.Data.Transform = ctf;
        }

      msi.CaptureMouse();
    }

    /// <summary>
    /// Maps geometry coordinates to screen: screen X = geoX / ViewportWidth + Margin.Left -
    /// ActualWidth / ViewportWidth * ViewportOrigin.X. A new object is built on each call, so a
    /// path keeps its old transform until this is assigned again.
    /// </summary>
    public CompositeTransform MsiTransform
    {
      get
      {
        return new CompositeTransform
          {
            TranslateX = msi.Margin.Left - msi.ActualWidth / msi.ViewportWidth * msi.ViewportOrigin.X,
            TranslateY = msi.Margin.Top - msi.ActualWidth / msi.ViewportWidth * msi.ViewportOrigin.Y,
            ScaleX = 1 / msi.ViewportWidth,
            ScaleY = 1 / msi.ViewportWidth
          };
      }
    }

    /// <summary>
    /// Inverse of MsiTransform. E.g. ActualWidth 800, ViewportWidth 0.5, origin X 0.25, margin 0
    /// gives TranslateX -400 and ScaleX 2, so screen X 100 becomes (100 + 400) / 2 = 250, which is
    /// logical 0.3125 times 800.
    /// </summary>
    Point TransformGeometryPoint(Point pt)
    {
      CompositeTransform ctf = MsiTransform;
      return new Point(
        (pt.X - ctf.TranslateX) / ctf.ScaleX,
        (pt.Y - ctf.TranslateY) / ctf.ScaleY);
    }

    /// <summary>
    /// Same as dividing a screen length by ScaleX.
    /// </summary>
    double TransformGeometryLineLength(double len)
    {
      return len * msi.ViewportWidth;
    }

    /// <summary>
    /// Converts a freshly drawn screen-space geometry into geometry coordinates; only
    /// RectangleGeometry is matched by its type name, other geometry is left unchanged.
    /// </summary>
    protected virtual void TransformGeometry(Geometry geometry)
    {
      if (geometry != null)
        switch (geometry.GetType().ToString())
          {
            case RECT_GEO_TYPE:
              RectangleGeometry rectGeo = geometry as RectangleGeometry;
              Point point = TransformGeometryPoint(new Point(rectGeo.Rect.X, rectGeo.Rect.Y));
              rectGeo.Rect = new Rect(
                point.X, point.Y,
                TransformGeometryLineLength(rectGeo.Rect.Width),
                TransformGeometryLineLength(rectGeo.Rect.Height));

              break;
            default:
              break;
          }
    }

    /// <summary>
    /// Highlighting sets the stroke of selected paths to their fill brush, which is transparent by
    /// default, so the outline blinks; un-highlighting restores every stroke saved in dctBrush.
    /// </summary>
    protected virtual void Highlight(bool highlight)
    {
      if (highlight)
        foreach (Path path in SelectedPaths)
          path.Stroke = path.Fill;
      else
        {
          foreach (Path path in AllPaths)
            {
              Brush brush;
              if (dctBrush.TryGetValue(path.GetHashCode(), out brush))
                path.Stroke = brush;
            }
        }
    }

    public bool IsEdit
    {
      get
      {
        return isEdit;
      }
      set
      {
        isEdit = value;

        // Pan, zoom and blinking are off in edit mode; leaving edit mode restarts the timer even
        // with no selection, where SelectedPaths is empty.
        Highlight(false);
        if (isEdit)
          dispTimer.Stop();
        else
          dispTimer.Start();
      }
    }

    public Uri Source
    {
      set
      {
        ClearCurrentData();
        // Use DeepZoomImageTileSource which works with DZP (MultiScaleImage uses default ImageTileSource when setting Source)
        msi.Source = new DeepZoomImageTileSource(value);
      }
    }

    Canvas GetCanvas(object sender)
    {
      Canvas theCanvas = null;

      if (IsEdit)
        theCanvas = sender as Canvas;

      return theCanvas;
    }

    /// <summary>
    /// Only Path children with Data count; other canvas children are ignored.
    /// </summary>
    Path[] AllPaths
    {
      get
      {
        return
          theCanvas.Children.OfType<Path>().
                Where(path => !(path.Data == null)).ToArray();
      }
    }

    /// <summary>
    /// Paths without an entry in dctPathTextualInfo never match; the result may hold several paths
    /// or none.
    /// </summary>
    List<Path> GetPathByTitle(string layer, string title)
    {
      return
       AllPaths.
        Where(path =>
          {
            PathTextualInfo pathTextualInfo;
            dctPathTextualInfo.TryGetValue(path.GetHashCode(), out pathTextualInfo);
            return pathTextualInfo != null && pathTextualInfo.Layer == layer && pathTextualInfo.Title == title;
          }).
          ToList();
    }

    List<Path> SelectedPaths
    {
      get
      {
        List<Path> lstPath = new List<Path>();
        List<PathTextualInfo> lstSelectedPathTextualInfo =
          dgdInfo.SelectedItems.OfType<PathTextualInfo>().ToList();

        foreach (UIElement uiel in theCanvas.Children)
          {
            Path path = uiel as Path;
            // The indexer requires every Path child of the canvas to have an entry in
            // dctPathTextualInfo.
            if (path != null && lstSelectedPathTextualInfo.Contains(dctPathTextualInfo[path.GetHashCode()]))
              lstPath.Add(path);
          }

        return lstPath;
      }
    }

    /// <summary>
    /// The point must be in geometry coordinates; the comparisons are strict, so a point exactly on
    /// an edge is not a hit.
    /// </summary>
    protected virtual bool HitTest(Geometry geometry, Point pt)
    {
      bool hitSucceeded = false;

      if (geometry != null)
        switch (geometry.GetType().ToString())
          {
            case RECT_GEO_TYPE:
              RectangleGeometry rectGeo = geometry as RectangleGeometry;
              Rect rect = rectGeo.Rect;
              hitSucceeded =
                rect.Left < pt.X && rect.Right > pt.X &&
                rect.Top < pt.Y && rect.Bottom > pt.Y;
              break;
            default:
              break;
          }

      return hitSucceeded;
    }

    /// <summary>
    /// Rebuilds the grid's view over all annotation records, grouped by their Layer property.
    /// </summary>
    void UpdateGrid()
    {
      dgdInfo.ItemsSource = null;
      PagedCollectionView pcv = new PagedCollectionView(dctPathTextualInfo.Values);
      pcv.GroupDescriptions.Add(new PropertyGroupDescription("Layer"));
      dgdInfo.ItemsSource = pcv;
    }
    /// <summary>
    /// Resets the canvas, dictionaries, grid and layer list without raising HasEdited.
    /// </summary>
    void ClearCurrentData()
    {
      RemoveAllPathsFromCanvas(false);
      dctPathTextualInfo.Clear();
      dctBrush.Clear();
      UpdateGrid();
      lstLayer.Clear();
      // Cleared data, or data just rebuilt by Restore, is not rebuilt again on a viewport change.
      allowChange = false;
    }

    /// <summary>
    /// Draws a rectangle from ptMouseDown to pt, replacing the previous preview when one exists;
    /// with save set the path is kept and described through a dialog. Exceptions are swallowed and
    /// give false.
    /// </summary>
    bool GeometryInCanvas(Point pt, bool save)
    {
      bool succeeded = false;

      try
        {
          if (theCanvas != null && ptMouseDown != ptIdle)
            {
              if (!drawStarted) // As in mouse moves, not mouse down
                theCanvas.Children.RemoveAt(theCanvas.Children.Count - 1);  // Remove last drawing

              Path p = CreatePath(geometryInfoObj, new List<Point> { ptMouseDown, pt }, save);
              if (p != null && p.Data != null)
                {
                  // The original stroke is recorded so Highlight and visibility changes can
                  // restore it.
                  dctBrush[p.GetHashCode()] = p.Stroke;
                  // The screen-space rectangle is converted to geometry coordinates, and
                  // MsiTransform below maps it back to the same screen position while letting it
                  // follow later viewport changes.
                  TransformGeometry(p.Data);
                  theCanvas.Children.Add(p);

                  // For client side event handling only
                  if (HasEdited != null && save)
                    HasEdited(this, EventArgs.Empty);

                  p.Data.Transform = MsiTransform;
                }

              succeeded = true;
            }
        }
      catch
        { }

      return succeeded;
    }

    protected virtual Geometry CreateGeometry(Type typeGeometry, List<Point> lstPoint)
    {
      // typeGeometry needs a public parameterless constructor; only RectangleGeometry gets its
      // shape set from the points.
      Geometry geo = Activator.CreateInstance(typeGeometry) as Geometry;
      if (geo != null)
        switch (geo.GetType().ToString())
          {
            case RECT_GEO_TYPE:
              RectangleGeometry rectGeo = geo as RectangleGeometry;
              // Rect from two points spans both corners whatever the drag direction.
              rectGeo.Rect = new Rect(lstPoint[0], lstPoint[1]);
              break;
            default:
              break;
          }
      return geo;
    }

    Path CreatePath(GeometryInfo geometryInfo, List<Point> lstPoint, bool save)
    {
      Path path = new Path
      {
        HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
        VerticalAlignment = System.Windows.VerticalAlignment.Center,
        Stroke = geometryInfo.strokeBrush,
        Fill = geometryInfo.fillBrush,
        Opacity = geometryInfo.opacity,
        StrokeThickness = geometryInfo.strokeThickness,
        Data = CreateGeometry(geometryInfo.typeGeometry, lstPoint)
      };

      // The Closed handler, not this method, decides whether a saved path stays: confirming stores
      // its record and any new layer, cancelling removes it from the canvas.
      if (save)
        {
          DescriptionChildWindow descriptionChildWindow = new DescriptionChildWindow(path, lstLayer);
          descriptionChildWindow.Closed += delegate(object sender, EventArgs e)
          {
            DescriptionChildWindow tw = sender as DescriptionChildWindow;
            if (tw != null)
              if (tw.DialogResult.Value)
                {
                  dctPathTextualInfo[path.GetHashCode()] = tw.PathTextualInfo;
                  UpdateGrid();
                  if (!lstLayer.Contains(tw.PathTextualInfo.Layer))
                    lstLayer.Add(tw.PathTextualInfo.Layer);
                }
              else
                theCanvas.Children.Remove(path);
          };
          descriptionChildWindow.Show();
        }

      return path;
    }

    void RemoveAllPathsFromCanvas(bool fireHasEditedEvent)
    {
      RemovePaths(AllPaths.ToList(), fireHasEditedEvent);
    }
    /// <summary>
    /// pt is in screen coordinates and is converted before hit-testing.
    /// </summary>
    void RemovePathByPoint(Point pt)
    {
      List<Path> lstToDelete = new List<Path>();
      foreach (Path path in AllPaths)
        if (HitTest(path.Data, TransformGeometryPoint(pt)))
          lstToDelete.Add(path);

      RemovePaths(lstToDelete, true);
    }
    /// <summary>
    /// Each selected row removes every path sharing its layer and title.
    /// </summary>
    public void RemoveSelected()
    {
      List<PathTextualInfo> lstSelectedPathTextualInfo =
          dgdInfo.SelectedItems.OfType<PathTextualInfo>().ToList();

      foreach (PathTextualInfo item in lstSelectedPathTextualInfo)
        if (item != null)
          RemovePathByTitle(item.Layer, item.Title);
    }
    void RemovePathByTitle(string layer, string title)
    {
      RemovePaths(GetPathByTitle(layer, title), true);
    }
    /// <summary>
    /// The grid is refreshed and HasEdited raised even when the list is empty.
    /// </summary>
    void RemovePaths(List<Path> lstToDelete, bool fireHasEditedEvent)
    {
      if (lstToDelete.Count > 0)
        {
          foreach (Path path in lstToDelete)
            {
              theCanvas.Children.Remove(path);
              dctPathTextualInfo.Remove(path.GetHashCode());
              dctBrush.Remove(path.GetHashCode());
            }
        }

      UpdateGrid();
      if (HasEdited != null && fireHasEditedEvent)
        HasEdited(this, EventArgs.Empty);
    }

    /// <summary>
    /// Expects XML as produced by EditInfoToString.
    /// </summary>
    public void ProcessLoadedEditInfo(string xmlEditInfo)
    {
      if (!string.IsNullOrEmpty(xmlEditInfo))
        {
          XmlSerializer x = new XmlSerializer(typeof(Saved));

          MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlEditInfo));
          saved = x.Deserialize(memoryStream) as Saved;
          memoryStream.Close(); // Close early

          // Setting the viewport below raises ViewportChanged. With allowChange true, OnMsiChanged
          // calls Restore instead of re-transforming the existing paths; the changes after it
          // re-transform the rebuilt paths, so the saved items end up under the new viewport.
          allowChange = true;
          // The ratio of current to saved control width rescales the viewport here and the
          // restored geometry in TransformGeometryOnRestore. E.g. saved width 800 and current
          // width 400 give 0.5, so a saved ViewportWidth of 1 becomes 0.5.
          restoreActualWidthFactor = msi.ActualWidth / saved.msiActualWidth;
          msi.ViewportWidth = saved.msiViewportWidth * restoreActualWidthFactor;
          msi.ViewportOrigin = saved.msiViewportOrigin;
          msi.Margin = saved.msiMargin;
        }
    }
    /// <summary>
    /// Rebuilds all annotations from saved data without dialogs or HasEdited; ClearCurrentData also
    /// resets allowChange, so one restore happens per load.
    /// </summary>
    void Restore()
    {
      ClearCurrentData();
      CompositeTransform ctf = MsiTransform;
      foreach (ItemToSave item in saved.lstSave)
        {
          Path path = CreatePath(new GeometryInfo(item), item.lstPoint, false);
          TransformGeometryOnRestore(path.Data);

          path.Data.Transform = ctf;
          path.Visibility = (item.pathTextualInfo.Visible) ? Visibility.Visible : Visibility.Collapsed;
          dctBrush[path.GetHashCode()] = path.Stroke;
          theCanvas.Children.Add(path);
          dctPathTextualInfo[path.GetHashCode()] = item.pathTextualInfo;
          if (!lstLayer.Contains(item.pathTextualInfo.Layer))
            lstLayer.Add(item.pathTextualInfo.Layer);
        }

      UpdateGrid();
    }
    /// <summary>
    /// Geometry coordinates scale with ActualWidth, so multiplying by restoreActualWidthFactor
    /// keeps the same logical position, e.g. a saved left of 200 at width 800 becomes 100 at width
    /// 400.
    /// </summary>
    protected virtual void TransformGeometryOnRestore(Geometry geometry)
    {
      if (geometry != null)
        switch (geometry.GetType().ToString())
          {
            case RECT_GEO_TYPE:
              RectangleGeometry rectGeo = geometry as RectangleGeometry;
              Rect rect = new Rect(
                rectGeo.Rect.Left * restoreActualWidthFactor,
                rectGeo.Rect.Top * restoreActualWidthFactor,
                rectGeo.Rect.Width * restoreActualWidthFactor,
                rectGeo.Rect.Height * restoreActualWidthFactor);
              rectGeo.Rect = rect;
              break;
            default:
              break;
          }
    }
    public string EditInfoToString
    {
      get
      {
        List<ItemToSave> lstItemToSave = new List<ItemToSave>();
        // Every Path child is written, so each needs an entry in dctPathTextualInfo.
        foreach (UIElement uiel in theCanvas.Children)
          {
            Path path = uiel as Path;
            if (path != null)
              lstItemToSave.Add(new ItemToSave(path, dctPathTextualInfo[path.GetHashCode()]));
          }
        Saved save = new Saved(msi, lstItemToSave);

        XmlSerializer x = new XmlSerializer(typeof(Saved));
        MemoryStream memoryStream = new MemoryStream();
        x.Serialize(memoryStream, save);
        byte[] bytes = memoryStream.ToArray();
        memoryStream.Close();

        // No more need for namespaces, watch out, Name of Saved, ItemToSave must be prescribed
        string strFinalInfo = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);

        // Removes from the first " xmlns" up to the closing quote of the first "\">", turning the
        // root tag's namespace attributes into a bare "<Saved>".
        int index = strFinalInfo.IndexOf(" xmlns");
        int length = strFinalInfo.IndexOf("\">") - index;
        strFinalInfo = strFinalInfo.Remove(index, length + 1);

        return strFinalInfo;
      }
    }

    /// <summary>
    /// Geometry types are matched against these full type names.
    /// </summary>
    public const string RECT_GEO_TYPE = "System.Windows.Media.RectangleGeometry";
    public const string SOLID_BRUSH_TYPE = "System.Windows.Media.SolidColorBrush";

    readonly Brush defaultStrokeBrush = new SolidColorBrush(Colors.Orange);
    readonly Brush defaultFillBrush = new SolidColorBrush(Colors.Transparent);

    const double defaultOpacity = 1;
    const double defaultStrokeThickness = 1;

    readonly Type defaultGeometryType = typeof(RectangleGeometry);

    /// <summary>
    /// Public so callers can change stroke, fill, opacity, thickness and geometry type for later
    /// drawings.
    /// </summary>
    public GeometryInfo geometryInfoObj = new GeometryInfo();

    bool duringDrag = false;
    bool mouseDown = false;
    Point lastMouseDownPos = new Point();
    Point lastMousePos = new Point();
    Point lastMouseViewPort = new Point();
    /// <summary>
    /// Cumulative zoom as tracked by Zoom; 1 is the starting zoom.
    /// </summary>
    double zoomFactor = 1;

    MultiScaleImage msi;
    Canvas theCanvas;

    Point ptMouseDown = ptIdle;
    /// <summary>
    /// Sentinel for no press in progress; GeometryInCanvas does nothing while ptMouseDown equals
    /// it.
    /// </summary>
    static readonly Point ptIdle = new Point(-1, -1);

    bool drawStarted = false;

    /// <summary>
    /// When true, the next viewport change runs Restore instead of re-transforming paths.
    /// </summary>
    bool allowChange = false;

    Saved saved = null;
    double restoreActualWidthFactor = 1;

    /// <summary>
    /// Both dictionaries are keyed by path.GetHashCode() and kept in step with the canvas by
    /// GeometryInCanvas, Restore and RemovePaths.
    /// </summary>
    Dictionary<int, PathTextualInfo> dctPathTextualInfo = new Dictionary<int, PathTextualInfo>();
    Dictionary<int, Brush> dctBrush = new Dictionary<int, Brush>();
    public List<string> lstLayer = new List<string>();

    DataGrid dgdInfo = null;

    DispatcherTimer dispTimer = new DispatcherTimer();
    /// <summary>
    /// Number of 0.1 s ticks in each half of the blink cycle.
    /// </summary>
    const int highlightInterval = 5;
    const double dispTimerIntervalInSec = 0.1;
    int ticks = 0;

    // Client side custom events
    public event EventHandler<EventArgs> MsiChanged;
    public event EventHandler<EventArgs> HasEdited;
    public event EventHandler<SelectedEventArgs> SelectionChanged;

    bool isEdit;
  }
}
