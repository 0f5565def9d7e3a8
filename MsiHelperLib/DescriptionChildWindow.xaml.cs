/*
 * Collects a layer, title and description for a path drawn on an image, in a dialog window. The
 * layer is typed in a text box when new-layer mode is on, or picked from a combo box of existing
 * layers otherwise. Text boxes that reach their maximum length get a red border and a tooltip. OK
 * copies the inputs into fields and sets DialogResult to true. The Closing handler then validates
 * them, cancels the close on failure, and builds PathTextualInfo from those fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Text;

namespace MsiHelperLib
{
    public partial class DescriptionChildWindow : ChildWindow
    {
        Path path;
        string layer;
        string title;
        string description;
        /// <summary>
        /// The title box's original border, captured before any edit and restored on both text
        /// boxes once they drop below their length limit.
        /// </summary>
        Brush borderBrush;
        Thickness borderThickness;

        public PathTextualInfo PathTextualInfo { get; private set; }

        public DescriptionChildWindow(Path path, List<string> lstLayer)
        {
            InitializeComponent();

            this.path = path;
            // Gives DialogResult a value, since ChildWindow_Closing reads DialogResult.Value.
            this.DialogResult = false;
            this.OKButton.TabIndex = 0;
            this.cbxLayer.ItemsSource = lstLayer;

            ToolTipService.SetToolTip(this.ckbNewLayer, "Insert new layer or select existing layer.");
            ToolTipService.SetToolTip(this.CancelButton, "By pressing Cancel button the last selection on image will be removed.");

            // With no existing layers the combo box has nothing to offer, so new-layer mode is
            // forced and the checkbox is hidden, leaving only the text box.
            if (this.cbxLayer.Items == null || this.cbxLayer.Items.Count == 0)
            {
                this.ckbNewLayer.IsChecked = true;
                this.ckbNewLayer.Visibility = Visibility.Collapsed;
                this.cbxLayer.Visibility = Visibility.Collapsed;
                this.txbLayer.Visibility = Visibility.Visible;
            }

            this.borderBrush = this.txbTitle.BorderBrush;
            this.borderThickness = this.txbTitle.BorderThickness;
            this.txbLayer.TextChanged += new TextChangedEventHandler(txb_TextChanged);
            this.txbTitle.TextChanged += new TextChangedEventHandler(txb_TextChanged);
        }

        void txb_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txb = sender as TextBox;
            if (txb != null)
            {
                // Only text exactly at MaxLength is flagged, as a warning that further typing is
                // not accepted.
                if (txb.Text.Length == txb.MaxLength)
                {
                    ToolTipService.SetToolTip(txb, string.Format("Text length should not exceed {0} characters!", txb.MaxLength));
                    txb.BorderBrush = new SolidColorBrush(Colors.Red);
                    txb.BorderThickness = new Thickness(3.0);
                }
                else
                {
                    ToolTipService.SetToolTip(txb, null);
                    txb.BorderBrush = this.borderBrush;
                    txb.BorderThickness = this.borderThickness;
                }
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // SelectedValue is null when nothing is selected, which ValidateInput then reports as
            // an empty layer.
            layer = this.ckbNewLayer.IsChecked.Value
                        ? this.txbLayer.Text
                        : this.cbxLayer.SelectedValue as string;
            title = this.txbTitle.Text;
            description = this.txbDescription.Text;
            // Setting DialogResult closes the ChildWindow and raises Closing, where validation
            // happens.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        bool ValidateInput
        {
            get
            {
                // Description may be empty; only layer and title are required.
                bool valid = !string.IsNullOrEmpty(layer)
                    && !string.IsNullOrEmpty(title);

                if (!valid)
                {
                    StringBuilder sb = new StringBuilder();
                    if (string.IsNullOrEmpty(layer))
                        sb.Append("Layer is empty. Please select / insert layer.\n");
                    if (string.IsNullOrEmpty(title))
                        sb.Append("Title is empty. Please insert title.");
                    MessageBox.Show(sb.ToString(), "Incorrect Input!", MessageBoxButton.OK);
                }
                return valid;
            }
        }

        private void ckbNewLayer_Click(object sender, RoutedEventArgs e)
        {
            bool isNew = this.ckbNewLayer.IsChecked.Value;
            this.cbxLayer.Visibility = isNew ? Visibility.Collapsed : Visibility.Visible;
            this.txbLayer.Visibility = isNew ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ChildWindow_Closing(object sender, CancelEventArgs e)
        {
            // Validation runs only after OK. When it fails, the message box is shown and the
            // window stays open with the user's input.
            e.Cancel = this.DialogResult.Value && !ValidateInput;

            // Also reached on Cancel, so PathTextualInfo is then built from whatever an earlier OK
            // captured, or from nulls.
            if (!e.Cancel)
                this.PathTextualInfo = new PathTextualInfo(layer, title, description);
        }
    }
}
