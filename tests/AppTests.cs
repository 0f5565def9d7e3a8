using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;
using SlImage.SlSvc_ServiceReference;
using Xunit;

namespace Tests
{
    public class AppTests
    {
        // Starts App through the host against the service on a copy of the samples, and runs the test.
        static void WithApp(Action<SlImage.MainPage, string> test)
        {
            Ui.OnUiThread(() =>
            {
                string folder;
                // Disposing the host when the body returns stops the service, so each test gets
                // its own service and its own folder.
                using (ServiceHost service = Ui.StartService(out folder))
                {
                    SlImage.App app = SlHost.Host.Start(1024, 768);
                    // The wait needs two facts. The image list must hold 2 entries, the two sample
                    // images harbour and meadow. The container URI must be set, and it is read by
                    // reflection from the page's private blobContainerUri field.
                    SlImage.MainPage page = (SlImage.MainPage)app.RootVisual;
                    // Both start-up answers are in, the image list and the container's URI.
                    Assert.True(Ui.RunUntil(() => Get<ComboBox>(page, "cbxBlobToken").Items.Count == 2
                        && typeof(SlImage.MainPage).GetField("blobContainerUri", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page) != null));
                    test(page, folder);
                }
            });
        }

        /// <summary>
        /// Looks a control up by its XAML name and casts it to the type the test expects.
        /// </summary>
        static T Get<T>(SlImage.MainPage page, string name) { return (T)page.FindName(name); }

        [Fact]
        public void A1_StartShowsImagesAndDefaults()
        {
            WithApp((page, folder) =>
            {
                // The host's application is Application.Current, and its root visual is the page
                // that WithApp handed over.
                Assert.Same(page, Application.Current.RootVisual);
                // The list holds the service's descriptor names sorted, without the .xml extension
                // and without the NAME.info.xml markup blobs.
                Assert.Equal(new[] { "harbour", "meadow" }, Get<ComboBox>(page, "cbxBlobToken").Items.Cast<string>());
                // At start, edit mode is off, so the edit controls are collapsed and save and
                // delete are disabled.
                foreach (string name in new[] { "btnIncrement", "btnDecrementOp", "cbxStrokeColor", "btnSave", "btnDelete", "txbOpacityLabel" })
                    Assert.Equal(Visibility.Collapsed, ((UIElement)page.FindName(name)).Visibility);
                Assert.False(Get<Button>(page, "btnSave").IsEnabled);
                Assert.False(Get<Button>(page, "btnDelete").IsEnabled);
                // Both counters start at 5. A4 shows that the opacity counter counts tenths.
                Assert.Equal("5", Get<TextBlock>(page, "txbStrokeThickness").Text);
                Assert.Equal("5", Get<TextBlock>(page, "txbOpacity").Text);
                Assert.Equal("Blue", ((ComboBoxItem)Get<ComboBox>(page, "cbxStrokeColor").SelectedItem).Content);
                Assert.Equal("Red", ((ComboBoxItem)Get<ComboBox>(page, "cbxFillColor").SelectedItem).Content);
            });
        }

        static void Choose(SlImage.MainPage page, string image)
        {
            Button save = Get<Button>(page, "btnSave");
            // Save is forced on before the selection so that the wait below has a change to
            // observe. Without this, the condition could already hold before the page had handled
            // the new image.
            save.IsEnabled = true;
            ComboBox images = Get<ComboBox>(page, "cbxBlobToken");
            images.SelectedItem = image;
            Assert.True(Ui.RunUntil(() => !save.IsEnabled));
        }

        /// <summary>
        /// Only Path children count as rectangles; any other canvas children are ignored.
        /// </summary>
        static Path[] Paths(SlImage.MainPage page) { return Get<Canvas>(page, "theCanvas").Children.OfType<Path>().ToArray(); }

        // Draws a rectangle on the canvas and describes it in the dialog.
        static Path Draw(SlImage.MainPage page, string title)
        {
            Canvas canvas = Get<Canvas>(page, "theCanvas");
            // Drags from (100,100) to (200,160) with a single move. Callers must turn edit mode on
            // first, because A3 shows that the same drag adds nothing otherwise.
            canvas.RaiseMouseLeftButtonDown(new Point(100, 100));
            canvas.RaiseMouseMove(new Point(200, 160));
            canvas.RaiseMouseLeftButtonUp(new Point(200, 160));
            // The description dialog is the last child window opened. Ok fills in layer and title
            // and presses OK, which keeps the rectangle.
            Viewer.Ok((MsiHelperLib.DescriptionChildWindow)ChildWindow.OpenWindows.Last(), "Roads", title);
            return Paths(page).Last();
        }

        [Fact]
        public void A2_OpeningAnImageShowsItsSavedMarkup()
        {
            WithApp((page, folder) =>
            {
                // The markup file is put in place before the image is chosen, under the
                // NAME.info.xml name that the service's listing leaves out.
                File.Copy("saved.xml", System.IO.Path.Combine(folder, "harbour.info.xml"));
                Choose(page, "harbour");
                MultiScaleImage msi = Get<MultiScaleImage>(page, "msi");
                // The image source is the container URI plus /harbour.xml, the descriptor from
                // which the list entry was made.
                Assert.Equal(new Uri(folder).AbsoluteUri + "/harbour.xml", ((DeepZoomImageTileSource)msi.Source).UriSource.AbsoluteUri);
                Assert.Equal(Visibility.Visible, msi.Visibility);
                // Rectangles come from a separate LoadEditing answer, so they are awaited rather
                // than checked at once.
                Assert.True(Ui.RunUntil(() => Paths(page).Length == 2));
                Assert.Equal(2, Get<DataGrid>(page, "dgdInfo").ItemsSource.Cast<object>().Count());
                // Loading saved markup does not count as an edit, so save stays off.
                Assert.False(Get<Button>(page, "btnSave").IsEnabled);

                // meadow has no markup file, so LoadEditing answers null, and the rectangles and
                // rows of the previous image must still be gone.
                Choose(page, "meadow");
                Assert.Empty(Paths(page));
                Assert.Empty(Get<DataGrid>(page, "dgdInfo").ItemsSource);
            });
        }

        [Fact]
        public void A3_EditShowsTheEditControlsAndTurnsDrawingOn()
        {
            WithApp((page, folder) =>
            {
                CheckBox edit = Get<CheckBox>(page, "chkEdit");
                Canvas canvas = Get<Canvas>(page, "theCanvas");
                // Each RaiseClick toggles edit mode; the second click below turns it off again.
                edit.RaiseClick();
                foreach (string name in new[] { "btnIncrement", "txbOpacity", "cbxFillColor", "btnSave", "btnDelete", "txbLineColorLabel" })
                    Assert.Equal(Visibility.Visible, ((UIElement)page.FindName(name)).Visibility);
                Draw(page, "Bridge");
                Assert.Single(Paths(page));
                edit.RaiseClick();
                Assert.Equal(Visibility.Collapsed, Get<Button>(page, "btnSave").Visibility);
                // With edit mode off, the same drag gesture adds no rectangle, so the count stays
                // at one.
                canvas.RaiseMouseLeftButtonDown(new Point(300, 300));
                canvas.RaiseMouseMove(new Point(400, 400));
                canvas.RaiseMouseLeftButtonUp(new Point(400, 400));
                Assert.Single(Paths(page));
            });
        }

        [Fact]
        public void A4_CountersStopAtTheirEndsAndSetNewRectangles()
        {
            WithApp((page, folder) =>
            {
                Get<CheckBox>(page, "chkEdit").RaiseClick();
                Button plus = Get<Button>(page, "btnIncrement"), minus = Get<Button>(page, "btnDecrement");
                Button plusOp = Get<Button>(page, "btnIncrementOp"), minusOp = Get<Button>(page, "btnDecrementOp");
                // Thickness starts at 5, so five clicks reach 10. The two extra clicks must leave
                // it at 10 and disable the plus button.
                for (int i = 0; i < 7; i++)
                    plus.RaiseClick();
                Assert.Equal("10", Get<TextBlock>(page, "txbStrokeThickness").Text);
                Assert.False(plus.IsEnabled);
                // Opacity starts at 5, so twelve clicks would pass 0. It must stop at 0, disabling
                // only the minus button.
                for (int i = 0; i < 12; i++)
                    minusOp.RaiseClick();
                Assert.Equal("0", Get<TextBlock>(page, "txbOpacity").Text);
                Assert.False(minusOp.IsEnabled);
                Assert.True(plusOp.IsEnabled);
                // Thickness goes from 10 to 9 and opacity from 0 to 2, so the new rectangle takes
                // thickness 9 and opacity 2 tenths, 0.2.
                minus.RaiseClick();
                plusOp.RaiseClick();
                plusOp.RaiseClick();
                Path path = Draw(page, "Bridge");
                Assert.Equal(9, path.StrokeThickness);
                Assert.Equal(0.2, path.Opacity);
            });
        }

        [Fact]
        public void A5_ColourListsSetStrokeAndFill()
        {
            WithApp((page, folder) =>
            {
                Get<CheckBox>(page, "chkEdit").RaiseClick();
                // The order of the colour lists is set by MainPage. Index 6 of the stroke list and
                // index 14 of the fill list are expected to be Green and Yellow.
                Get<ComboBox>(page, "cbxStrokeColor").SelectedIndex = 6;
                Get<ComboBox>(page, "cbxFillColor").SelectedIndex = 14;
                Path path = Draw(page, "Bridge");
                Assert.Equal(Colors.Green, ((SolidColorBrush)path.Stroke).Color);
                Assert.Equal(Colors.Yellow, ((SolidColorBrush)path.Fill).Color);
            });
        }

        [Fact]
        public void A6_SaveSendsTheMarkupAndReopeningShowsIt()
        {
            WithApp((page, folder) =>
            {
                Button save = Get<Button>(page, "btnSave");
                // meadow starts without markup, so the rectangle drawn next is the only one.
                Choose(page, "meadow");
                Get<CheckBox>(page, "chkEdit").RaiseClick();
                Draw(page, "Barn");
                // Drawing counts as an edit and turns save on; once the save answer comes back,
                // save turns off.
                Assert.True(save.IsEnabled);
                save.RaiseClick();
                Assert.True(Ui.RunUntil(() => !save.IsEnabled));
                // Checks that the second line of the file the service wrote starts with the Saved
                // root element.
                Assert.StartsWith("<Saved>", File.ReadAllText(System.IO.Path.Combine(folder, "meadow.info.xml")).Split('\n')[1]);

                // Switching away and back makes the page take the markup from the service's
                // LoadEditing answer.
                Choose(page, "harbour");
                Assert.Empty(Paths(page));
                Choose(page, "meadow");
                Assert.True(Ui.RunUntil(() => Paths(page).Length == 1));
                Assert.Equal("Barn", Get<DataGrid>(page, "dgdInfo").ItemsSource.Cast<MsiHelperLib.PathTextualInfo>().Single().Title);
                Assert.False(save.IsEnabled);

                // The current error writer is kept so that it can be restored in finally, whatever
                // the assertions do.
                TextWriter stderr = Console.Error;
                StringWriter errors = Ui.CaptureErrors();
                try
                {
                    Choose(page, "harbour");
                    Draw(page, "Pond");
                    // Deleting the folder makes the service's File.WriteAllText fail, so the save
                    // answer carries an error. The page must report it on stderr and leave save
                    // enabled.
                    Directory.Delete(folder, true);
                    save.RaiseClick();
                    Assert.True(Ui.RunUntil(() => errors.ToString().Contains("Unhandled Error in Silverlight Application ")));
                    Assert.True(save.IsEnabled);
                }
                finally { Console.SetError(stderr); }
            });
        }

        [Fact]
        public void A7_DeleteRemovesTheSelectedRowsRectangles()
        {
            WithApp((page, folder) =>
            {
                File.Copy("saved.xml", System.IO.Path.Combine(folder, "harbour.info.xml"));
                Choose(page, "harbour");
                Assert.True(Ui.RunUntil(() => Paths(page).Length == 2));
                DataGrid grid = Get<DataGrid>(page, "dgdInfo");
                Button delete = Get<Button>(page, "btnDelete");
                // Selecting a row in the grid enables delete even before edit mode is on.
                grid.SelectedItems.Add(grid.ItemsSource.Cast<MsiHelperLib.PathTextualInfo>().First(r => r.Title == "Ferry"));
                Assert.True(delete.IsEnabled);
                // Edit mode is turned on before delete is clicked.
                Get<CheckBox>(page, "chkEdit").RaiseClick();
                delete.RaiseClick();
                Assert.Equal("Bridge", grid.ItemsSource.Cast<MsiHelperLib.PathTextualInfo>().Single().Title);
                Assert.Single(Paths(page));
            });
        }

        [Fact]
        public void A8_UnhandledErrorIsReportedAndTheApplicationGoesOn()
        {
            Ui.OnUiThread(() =>
            {
                TextWriter stderr = Console.Error;
                StringWriter errors = Ui.CaptureErrors();
                try
                {
                    // No service is started here, so the page's start-up calls fail. The error
                    // report must reach stderr, containing the message inside a throw new
                    // Error(...) statement.
                    SlHost.Host.Start(1024, 768);
                    Assert.True(Ui.RunUntil(() => errors.ToString().Contains("throw new Error(\"Unhandled Error in Silverlight Application ")));
                    bool ran = false;
                    // A work item queued after the failure must still run, which shows the
                    // dispatcher loop kept going.
                    Deployment.Current.Dispatcher.BeginInvoke(() => ran = true);
                    Assert.True(Ui.RunUntil(() => ran));
                }
                finally { Console.SetError(stderr); }
            });
        }

        [Fact]
        public void S1_ClientReportsResultsAndErrorsOnTheCallingThread()
        {
            Ui.OnUiThread(() =>
            {
                // A dispatcher is made on this thread before the client. The extra handlers on
                // OpenCompleted and LoadEditingCompleted check that answers arrive on this same
                // thread.
                new System.Windows.Threading.Dispatcher();
                int uiThread = Thread.CurrentThread.ManagedThreadId;
                List<object> results = new List<object>();
                SlSvcClient client = new SlSvcClient();
                // Each handler appends exactly one entry, so the count shows how many answers have
                // arrived and the list keeps their order. A failure is appended as its Error
                // object, so it shows up in the final comparison.
                client.OpenCompleted += (sender, e) => results.Add(e.Error ?? (object)"opened");
                client.BlobContainerUriCompleted += (sender, e) => results.Add(e.Result);
                client.BlobsInContainerCompleted += (sender, e) => results.Add(string.Join(",", e.Result));
                client.SaveEditingCompleted += (sender, e) => results.Add(e.Error ?? (object)"saved");
                client.LoadEditingCompleted += (sender, e) => results.Add(e.Result);
                client.CloseCompleted += (sender, e) => results.Add(e.Error ?? (object)"closed");
                client.OpenCompleted += (sender, e) => Assert.Equal(uiThread, Thread.CurrentThread.ManagedThreadId);
                client.LoadEditingCompleted += (sender, e) => Assert.Equal(uiThread, Thread.CurrentThread.ManagedThreadId);
                string folder;
                using (ServiceHost service = Ui.StartService(out folder))
                {
                    // Each call waits for its answer before the next one is sent, so the results
                    // line up with the calls.
                    client.OpenAsync();
                    Assert.True(Ui.RunUntil(() => results.Count == 1));
                    client.BlobContainerUriAsync();
                    Assert.True(Ui.RunUntil(() => results.Count == 2));
                    client.BlobsInContainerAsync();
                    Assert.True(Ui.RunUntil(() => results.Count == 3));
                    // The blob id is a full URI inside the container. The service keeps only its
                    // last segment, harbour.info.xml, as the file name.
                    client.SaveEditingAsync(new Uri(folder).AbsoluteUri + "/harbour.info.xml", "<Saved />");
                    Assert.True(Ui.RunUntil(() => results.Count == 4));
                    client.LoadEditingAsync(new Uri(folder).AbsoluteUri + "/harbour.info.xml");
                    Assert.True(Ui.RunUntil(() => results.Count == 5));
                    client.CloseAsync();
                    Assert.True(Ui.RunUntil(() => results.Count == 6));
                }
                Assert.Equal(new object[] { "opened", new Uri(folder).AbsoluteUri, "harbour,meadow", "saved", "<Saved />", "closed" }, results);

                Exception error = null;
                // This client is used after the service host has been disposed, so the call cannot
                // connect. The failure must arrive through the completed event as a
                // CommunicationException.
                SlSvcClient offline = new SlSvcClient();
                offline.BlobsInContainerCompleted += (sender, e) => error = e.Error;
                offline.BlobsInContainerAsync();
                Assert.True(Ui.RunUntil(() => error != null));
                Assert.IsAssignableFrom<CommunicationException>(error);
            });
        }
    }
}
