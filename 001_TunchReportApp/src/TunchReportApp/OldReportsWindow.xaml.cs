/*
 * Lists old reports in a picker window and hands the double-clicked one back to the owning
 * ReportWindow. In bridge mode both the listing and the opening go through the owner's bridge
 * calls. Otherwise records are read from a local data folder, which the user is asked to choose
 * the first time no valid folder is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Localization;
using Microsoft.Win32;

namespace TunchReportApp
{
    public partial class OldReportsWindow : Window
    {
        readonly ReportWindow owner;
        public OldReportsWindow(ReportWindow owner)
        {
            this.owner = owner;
            InitializeComponent();
            // The list fills once the window is shown. The async lambda relies on ListReports
            // catching its own errors.
            Loaded += async (_, _) => await ListReports();
        }
        /// <summary>
        /// Pressing Enter re-runs the same search with the box's current text.
        /// </summary>
        async void SearchBox_KeyDown(object sender, KeyEventArgs e) { if (e.Key == Key.Enter) await ListReports(); }
        async Task ListReports()
        {
            // Leading and trailing spaces are dropped before the text is used as the filter.
            string search = SearchBox.Text.Trim();
            try
            {
                List<OldReportRecord> records;
                if (owner.IsBridgeMode) records = await owner.GetBridgeReports(search);
                else
                {
                    string? folder = LocalWinFtmFolder.Get();
                    if (folder == null)
                    {
                        Status.Text = StringTable.GetString154();
                        var dialog = new OpenFolderDialog { Title = StringTable.GetString158() };
                        // Cancelling the dialog returns and leaves the list as it was.
                        if (dialog.ShowDialog(this) != true) return;
                        if (!LocalWinFtmFolder.IsValid(dialog.FolderName)) { MessageBox.Show(StringTable.GetString32(), StringTable.GetString159()); return; }
                        // The chosen folder is stored and also assigned to folder, so this same
                        // call reads it.
                        LocalWinFtmFolder.Set(folder = dialog.FolderName);
                    }
                    // Locally, filtering is done here with Matches. In bridge mode the search text
                    // is passed to the owner instead.
                    records = OldWinFtmReader.ReadRecords(folder).Where(r => r.Matches(search)).ToList();
                }
                Reports.ItemsSource = records;
                Status.Text = records.Count + StringTable.GetString155();
            }
            catch (Exception ex) { Status.Text = StringTable.GetString156() + ex.Message; }
        }
        async void Reports_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Reports.SelectedItem is not OldReportRecord record) return;
            if (owner.IsBridgeMode)
            {
                try { await owner.OpenBridgeReport(record); }
                catch (Exception ex) { MessageBox.Show(ex.Message, StringTable.GetString157()); }
            }
            else { owner.OpenOldReport(record); owner.SetOldReportDate(OldWinFtmReader.ReadDate(record)); }
            // The window also closes after a bridge failure, once its message box is dismissed.
            Close();
        }
    }
}
