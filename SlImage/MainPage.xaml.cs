/*
 * Drives a page that lists image names from a service, shows the chosen image in msi through
 * MsiHelper, and lets the user draw, select, delete and save edits on it. The constructor chains
 * two service calls. The container URI comes back first, and only then is the name list asked for,
 * so every path built later from blobContainerUri and a selected name has its base. Choosing a
 * name points msiHelper at "<uri>/<name>.xml" and asks the service for "<uri>/<name>.info.xml".
 * The thickness, opacity and colour controls write straight into msiHelper.geometryInfoObj, and
 * Save sends msiHelper.EditInfoToString back to that .info.xml path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MsiHelperLib;
using SlImage.SlSvc_ServiceReference;
using System.Reflection;
using System.Windows.Media;
using System.Linq;

namespace SlImage
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Thickness and opacity are kept as whole steps from 0 to 10. Opacity is divided by 10
        /// before it reaches geometryInfoObj, so the default 5 becomes 0.5.
        /// </summary>
        const int defaultStrokeThickness = 5;
        const int defaultOpacity = 5;
        /// <summary>
        /// These are indexes into the items of cbxStrokeColor and cbxFillColor. Each item's text
        /// content must name a property of Colors, as BrushFromComboBoxItem requires.
        /// </summary>
        const int defaultStrokeColorIndex = 1;
        const int defaultFillColorIndex = 11;  

        /// <summary>
        /// The proxy is set once in the constructor. blobContainerUri stays null until
        /// BlobContainerUriCompleted runs.
        /// </summary>
        SlSvcClient proxy = null;
        string blobContainerUri = null;
       
        MsiHelper msiHelper = null; 

        public MainPage()
        {
            InitializeComponent();
            // disable managing draw canvas to prevent any update errors
            btnSave.IsEnabled = false; 

            proxy = new SlSvcClient();
            // Result throws if the call failed, and the exception surfaces on the UI thread; the
            // same holds for the other Completed handlers.
            // The image list is asked for once the container's URI is in, so that no image can be
            // chosen before its path can be built.
            proxy.BlobContainerUriCompleted += (sender , e)=> { blobContainerUri = e.Result; proxy.BlobsInContainerAsync(); };
            proxy.BlobsInContainerCompleted += (sender , e)=> cbxBlobToken.ItemsSource = e.Result;
            
            // This starts the URI-then-list chain wired above. After it, the only service calls
            // are made by selecting an image or clicking Save.
            proxy.BlobContainerUriAsync();
            // A failed save is thrown like the other failed calls, and Save stays enabled for a retry.
            proxy.SaveEditingCompleted += (sender, e) => { if (e.Error != null) throw e.Error; btnSave.IsEnabled = false; };
            // Null or empty text means the image has no saved edits, so nothing is handed to
            // msiHelper. Save is turned off after loading, whether or not edits were applied.
            proxy.LoadEditingCompleted += (sender , e)=>{

                if (!String.IsNullOrEmpty(e.Result))
                    msiHelper.ProcessLoadedEditInfo(e.Result);
                btnSave.IsEnabled = false;
            };

            // msiHelper must exist before the default-setting lines below, which write into its
            // geometryInfoObj.
            msiHelper = new MsiHelper(msi, theCanvas , dgdInfo);
            // HasEdited turns Save on, and the Save and Load completions turn it back off.
            msiHelper.HasEdited += (sender, e) => btnSave.IsEnabled = true ; 
            msiHelper.SelectionChanged += (sender, e) => btnDelete.IsEnabled = e.Selected;
                        
            // set default values
            EnableEdit = false;
            txbStrokeThickness.Text = defaultStrokeThickness.ToString();
            btnDecrement.IsEnabled = false;
            txbOpacity.Text = defaultOpacity.ToString();
            btnIncrementOp.IsEnabled = false;
            cbxStrokeColor.SelectedIndex = defaultStrokeColorIndex;
            cbxFillColor.SelectedIndex = defaultFillColorIndex;  

            // update geometryInfo embedded in msiHelper
            msiHelper.geometryInfoObj.strokeThickness = defaultStrokeThickness ;
            // The d suffix keeps the division in floating point: 5 / 10d gives 0.5, while integer
            // division would give 0.
            msiHelper.geometryInfoObj.opacity = defaultOpacity / 10d;
            msiHelper.geometryInfoObj.strokeBrush = BrushFromComboBoxItem ( cbxStrokeColor.SelectedItem as ComboBoxItem); 
            msiHelper.geometryInfoObj.fillBrush = BrushFromComboBoxItem(cbxFillColor.SelectedItem as ComboBoxItem); 
        } 
                
        /// <summary>
        /// Both blob paths come from the container URI and the selected name. For example, the name
        /// "a" gives ".../a.xml" for the image and ".../a.info.xml" for its edits. Any exception,
        /// such as one from a null SelectedValue, ends the handler quietly and leaves the remaining
        /// steps undone.
        /// </summary>
        void cbxBlobToken_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string source = string.Format("{0}/{1}.xml", blobContainerUri, cbxBlobToken.SelectedValue.ToString());
                msiHelper.Source = new Uri(source);
                msi.Visibility = Visibility.Visible;
                msi.CaptureMouse();
                string editInfo = string.Format("{0}/{1}.info.xml", blobContainerUri, cbxBlobToken.SelectedValue.ToString());
                proxy.LoadEditingAsync(editInfo);
                // LoadEditingAsync only starts the request. Its text reaches msiHelper later, in
                // the LoadEditingCompleted handler.
                msiHelper.ImageChanged();
            }
            catch
            { }            
        }

        // Oddities When Enabling Edit Mode msi loses mouse capture
        void chkEdit_Click(object sender, RoutedEventArgs e)
        {
            // Entering edit mode moves mouse capture from msi to theCanvas, and leaving edit mode
            // keeps it on msi. If any step throws, the check box is cleared.
            CheckBox chb = sender as CheckBox;
            if (chb != null)
            {
                try
                {
                    msi.CaptureMouse();
                    bool bValue = chb.IsChecked.Value;
                    msiHelper.IsEdit = bValue;
                    if (bValue)
                    {
                        msi.ReleaseMouseCapture();
                        theCanvas.CaptureMouse();
                       
                    }
                    EnableEdit = bValue;
                }
                catch
                {
                    chb.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// This property is write-only. It shows or collapses every editing control at once, then
        /// works out which step buttons are enabled from the numbers shown; for example, thickness
        /// "10" disables btnIncrement. If the first parse fails, neither button pair is updated.
        /// </summary>
        bool EnableEdit
        {
            set
            {
                btnDecrement.Visibility = btnIncrement.Visibility = txbStrokeThickness.Visibility =
                btnDecrementOp.Visibility = btnIncrementOp.Visibility = txbOpacity.Visibility =
                cbxStrokeColor.Visibility = cbxFillColor.Visibility = btnSave.Visibility = btnDelete.Visibility =
                txbLineThicknessLabel.Visibility = txbLineColorLabel.Visibility = txbFillColorLabel.Visibility =
                txbOpacityLabel.Visibility = (value ? Visibility.Visible : Visibility.Collapsed);

                try
                {
                    EnableIncDecButtons(Int32.Parse(txbStrokeThickness.Text), btnIncrement, btnDecrement, 0, 10);
                    EnableIncDecButtons(Int32.Parse(txbOpacity.Text), btnIncrementOp, btnDecrementOp, 0, 10);
                }
                catch
                { }

            }
        }

        /// <summary>
        /// Save writes to the same .info.xml path that cbxBlobToken_SelectionChanged loads from.
        /// </summary>
        void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string path = string.Format("{0}/{1}.info.xml", blobContainerUri, cbxBlobToken.SelectedValue.ToString());
            proxy.SaveEditingAsync(path, msiHelper.EditInfoToString);           
        }

        void btnIncDec_Click(object sender, RoutedEventArgs e)
        {
            // IncDecOp returns -1 only when the sender is not a Button, and in that case
            // geometryInfoObj keeps its old value.
            int thickness = IncDecOp(sender, txbStrokeThickness, btnIncrement, btnDecrement, 0, 10);
            if (thickness > -1)
                msiHelper.geometryInfoObj.strokeThickness = thickness;
        }

        void btnIncDecOp_Click(object sender, RoutedEventArgs e)
        {
            int opacity = IncDecOp(sender, txbOpacity, btnIncrementOp, btnDecrementOp, 0, 10);
            // Each step from 0 to 10 maps to an opacity from 0.0 to 1.0; for example, 7 becomes
            // 0.7.
            if (opacity > -1)
                msiHelper.geometryInfoObj.opacity = (double)opacity/10;
        }

        /// <summary>
        /// This reads the number in txb, adds or subtracts one depending on which button sent the
        /// click, writes it back and refreshes both buttons. The range is kept only by disabling
        /// the button at each end. At 10, btnInc is off, so clicks cannot reach 11. Text that is
        /// not a number makes Int32.Parse throw.
        /// </summary>
        static int IncDecOp(object sender, TextBlock txb, Button btnInc, Button btnDec, int bottomVal, int topVal)
        {
            int result = -1;
            Button btn = sender as Button;
            if (btn != null)
            {
                result = Int32.Parse(txb.Text);
                if (btn == btnInc)
                    result++;
                if (btn == btnDec)
                    result--;
                txb.Text = result.ToString();

                EnableIncDecButtons(result, btnInc, btnDec, bottomVal, topVal);
            }

            return (result);
        }

        /// <summary>
        /// Between the ends, both buttons are on. At bottomVal only increment is on, and at topVal
        /// only decrement. With range 0..10 and val 0, btnDec is off and btnInc is on.
        /// </summary>
        static void EnableIncDecButtons(int val, Button btnInc, Button btnDec, int bottomVal, int topVal)
        {
            btnDec.IsEnabled = btnInc.IsEnabled = true;
            if (val == bottomVal)
            {
                btnDec.IsEnabled = false;
                btnInc.IsEnabled = true;
            }
            if (val == topVal)
            {
                btnDec.IsEnabled = true;
                btnInc.IsEnabled = false;
            }
        }

        // the set of all colors as properties
        static Color ColorFromString ( string strColor) 
        { 
            // The property name must match strColor exactly, including case. If nothing matches,
            // finalPI is empty and indexing [0] throws IndexOutOfRangeException.
            PropertyInfo[] pInfos = typeof(Colors).GetProperties();            
            PropertyInfo[] finalPI = pInfos.Where(pi => pi.Name == strColor).ToArray(); 
            // The Colors properties are static and take no index, so both arguments to GetValue
            // are null.
            return ((Color)finalPI[0].GetValue(null, null)); 
        } 
        private void cbxStrokeColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            msiHelper.geometryInfoObj.strokeBrush = BrushFromComboBoxItem (cbxStrokeColor.SelectedItem as ComboBoxItem);            
        }

        private void cbxFillColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            msiHelper.geometryInfoObj.fillBrush = BrushFromComboBoxItem(cbxFillColor.SelectedItem as ComboBoxItem);            
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            msiHelper.RemoveSelected();
        }


        /// <summary>
        /// The item's Content must be a string naming a Colors property. Content that is not a
        /// string becomes null, which matches no property.
        /// </summary>
        private static System.Windows.Media.Brush BrushFromComboBoxItem(ComboBoxItem item)
        {
            string strColor = item.Content as string;
            return new SolidColorBrush(MainPage.ColorFromString(strColor));  
        }

       
    }
}
