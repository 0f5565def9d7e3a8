using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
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
                using (ServiceHost service = Ui.StartService(out folder))
                {
                    SlImage.App app = SlHost.Host.Start(1024, 768);
                    SlImage.MainPage page = (SlImage.MainPage)app.RootVisual;
                    Assert.True(Ui.RunUntil(() => Get<ComboBox>(page, "cbxBlobToken").Items.Count == 2));
                    test(page, folder);
                }
            });
        }

        static T Get<T>(SlImage.MainPage page, string name) { return (T)page.FindName(name); }

        [Fact]
        public void A1_StartShowsImagesAndDefaults()
        {
            WithApp((page, folder) =>
            {
                Assert.Same(page, Application.Current.RootVisual);
                Assert.Equal(new[] { "harbour", "meadow" }, Get<ComboBox>(page, "cbxBlobToken").Items.Cast<string>());
                foreach (string name in new[] { "btnIncrement", "btnDecrementOp", "cbxStrokeColor", "btnSave", "btnDelete", "txbOpacityLabel" })
                    Assert.Equal(Visibility.Collapsed, ((UIElement)page.FindName(name)).Visibility);
                Assert.False(Get<Button>(page, "btnSave").IsEnabled);
                Assert.False(Get<Button>(page, "btnDelete").IsEnabled);
                Assert.Equal("5", Get<TextBlock>(page, "txbStrokeThickness").Text);
                Assert.Equal("5", Get<TextBlock>(page, "txbOpacity").Text);
                Assert.Equal("Blue", ((ComboBoxItem)Get<ComboBox>(page, "cbxStrokeColor").SelectedItem).Content);
                Assert.Equal("Red", ((ComboBoxItem)Get<ComboBox>(page, "cbxFillColor").SelectedItem).Content);
            });
        }
    }
}
