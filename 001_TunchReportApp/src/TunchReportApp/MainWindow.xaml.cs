/*
 * Drives a WPF report form: the input text boxes feed a live preview that is rebuilt on each
 * relevant change, and the preview can be printed at a paper size typed in millimetres.
 * UpdateInspectedNG computes the two derived boxes from the percentage inputs and then calls
 * BuildPreview, which rewrites the labels and rebuilds the result table from scratch. The
 * updatingInspectedNg flag guards that handler while it writes its own output boxes.
 */
using System;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;

namespace TunchReportApp
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// True only while UpdateInspectedNG writes its derived boxes, so a TextChanged raised by
        /// those writes and routed back into the handler returns at once.
        /// </summary>
        private bool updatingInspectedNg;

        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ReportDate.SelectedDate = DateTime.Today;
            SampleBox.Text = DateTime.Now.ToString("HH:mm");
            // IsLoaded is already true here, so this call fills the derived boxes and draws the
            // first preview.
            UpdateInspectedNG(null, null);
        }

        private double ParseDouble(string text)
        {
            // Invariant culture means "1,5" fails to parse; unparsable text gives 0 and negatives
            // clamp to 0, so "-3" and "abc" both yield 0.
            if (!double.TryParse(text, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out double value)) return 0;
            return Math.Max(0, value);
        }

        private void ReportDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded) BuildPreview();
        }

        private void UpdateInspectedNG(object sender, TextChangedEventArgs e)
        {
            // Skips changes raised before the window has loaded, when the controls may not yet
            // hold their values.
            if (updatingInspectedNg || !IsLoaded) return;
            updatingInspectedNg = true;
            // Values above 100 are capped, so 120 gives ok 100 and a result of 24.0000.
            double ok = Math.Min(100, ParseDouble(TotalPercentBox.Text));
            ResultPercentBox.Text = (ok * 0.24).ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture);
            double ngSum = ParseDouble(FractionOneBox.Text) + ParseDouble(FractionTwoBox.Text) +
                           ParseDouble(FractionThreeBox.Text) + ParseDouble(FractionFourBox.Text) +
                           ParseDouble(FractionFiveBox.Text);
            // With ok 90 and fractions 3 and 2 the remainder is 5; if ok plus the fractions exceed
            // 100 it shows 0.
            RemainderBox.Text = Math.Max(0, 100 - ok - ngSum).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);
            updatingInspectedNg = false;
            BuildPreview();
        }

        private void BuildPreview()
        {
            TitleLabel.Text = "Model Name: " + TitleBox.Text;
            DateLabel.Text = $"{ReportDate.SelectedDate:yyyy/MM/dd} {SampleBox.Text}";
            OperatorLabel.Text = "Machine No.: " + ReporterBox.Text;
            MassLabel.Text = "Serial No: " + MassBox.Text;
            LocationLabel.Text = "Work Shift No: " + LocationBox.Text;
            PercentLabel.Text = "OK%(Rim weight) " + ParseDouble(TotalPercentBox.Text).ToString("0.0000");
            // ResultPercentBox was written with invariant formatting, so ParseDouble reads it back
            // correctly.
            ResultLabel.Text = "Rim/Inspected(NG) " + ParseDouble(ResultPercentBox.Text).ToString("0.0000");

            // Clearing children, rows and columns first keeps repeated calls from stacking
            // duplicate cells.
            TableGrid.Children.Clear();
            TableGrid.RowDefinitions.Clear();
            TableGrid.ColumnDefinitions.Clear();
            for (int c = 0; c < 4; c++) TableGrid.ColumnDefinitions.Add(new ColumnDefinition());
            for (int r = 0; r < 3; r++) TableGrid.RowDefinitions.Add(new RowDefinition());
            var items = new[]
            {
                ("Rim N.Good", ParseDouble(FractionOneBox.Text)), ("Balance & Junji weight", ParseDouble(RemainderBox.Text)),
                ("Balance & Junji N.G", ParseDouble(FractionTwoBox.Text)), ("Eccentricity", ParseDouble(FractionThreeBox.Text)),
                ("Laser mark N.G", ParseDouble(FractionFourBox.Text)), ("Surface defect N.G", ParseDouble(FractionFiveBox.Text))
            };
            // Items fill the grid column-major in label/value pairs: i 0 to 2 use columns 0 and 1,
            // i 3 to 5 use columns 2 and 3, so i = 4 goes to row 1, label in column 2 and value in
            // column 3.
            for (int i = 0; i < items.Length; i++)
            {
                int row = i % 3;
                int col = (i / 3) * 2;
                AddResultCell(items[i].Item1, row, col);
                AddResultCell(items[i].Item2.ToString("0.####"), row, col + 1);
            }
        }

        private void AddResultCell(string text, int row, int column)
        {
            var border = new Border
            {
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(.5),
                Padding = new Thickness(7),
                Child = new TextBlock { Text = text, FontSize = 16 }
            };
            Grid.SetRow(border, row);
            Grid.SetColumn(border, column);
            TableGrid.Children.Add(border);
        }

        private void PrintA4(object sender, RoutedEventArgs e)
        {
            var dlg = new PrintDialog();
            if (dlg.ShowDialog() != true) return;
            // Converts millimetres to 1/96-inch units, so 210 mm becomes about 793.7.
            double wPx = ParseDouble(PaperWidthBox.Text) * 96 / 25.4;
            double hPx = ParseDouble(PaperHeightBox.Text) * 96 / 25.4;
            // The white preview background is cleared for printing and put back afterwards, even
            // when printing fails.
            var old = PreviewBorder.Background;
            try
            {
                dlg.PrintTicket.PageMediaSize = new PageMediaSize(wPx, hPx);
                dlg.PrintTicket.PageOrientation = PageOrientation.Portrait;
                PreviewBorder.Background = Brushes.Transparent;
                dlg.PrintVisual(PreviewBorder, "Tunch Report " + ReporterBox.Text);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Print error"); }
            finally { PreviewBorder.Background = old; }
        }
    }
}
