/*
 * Main window that edits a deck in a grid and saves, opens and exports it. The grid shows a
 * BindingList wrapped around deck.DeckEntries, so edits change the very list that Save and the
 * exporters read. After Open, the list is wrapped again. The constructor copies Program.AppConfig
 * into MtgCardDownloader's static settings, so AppConfig must be set before the form is built.
 * Command errors are shown in an ExceptionForm; PDF export runs on a BackgroundWorker behind a
 * progress dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GeneralTools;
using MtgLib;

namespace MtgPrinter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Starts empty, so the grid has a list to bind to before any file is opened.
        /// </summary>
        private MtgDeck deck = new MtgDeck(new List<DeckEntry>());

        public Form1()
        {
            InitializeComponent();
            dgvDeck.DataSource = new BindingList<DeckEntry>(deck.DeckEntries);

            MtgCardDownloader.DownloadPicturesFrom = Program.AppConfig.DownloadPicturesFrom;
            MtgCardDownloader.AllowDiskCaching = Program.AppConfig.AllowDiskCaching;
            MtgCardDownloader.DiskCacheMaxSize = Program.AppConfig.MaxCacheSize;
            // The setting counts days; for example, 14 becomes a 14-day TimeSpan.
            MtgCardDownloader.DiskCacheRemoveAfter = TimeSpan.FromDays(Program.AppConfig.RemoveFromCacheAfter);
            // The downloader joins file names to this path by concatenation, so it ends with a
            // separator.
            MtgCardDownloader.DiskCachePath = Path.Combine(Program.getWorkpath(), "Cache") + Path.DirectorySeparatorChar;
        }

        private void showError(Exception exp)
        {
            using (var dialog = new ExceptionForm(exp))
                dialog.ShowDialog(this);
        }

        private void showErrors(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exp)
            {
                showError(exp);
            }
        }

        /// <summary>
        /// Returns null when the user cancels the dialog.
        /// </summary>
        private string askSaveFile(string filter)
        {
            saveFileDialog1.Filter = filter;
            return saveFileDialog1.ShowDialog(this) == DialogResult.OK ? saveFileDialog1.FileName : null;
        }

        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            // A cell still being edited is committed before a command reads the deck.
            dgvDeck.EndEdit();
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Entries are added here rather than through the grid's own new row, which breaks
            // Mono's DataGridView; a selected row is removed with the Delete key.
            var entries = (BindingList<DeckEntry>)dgvDeck.DataSource;
            entries.Add(new DeckEntry());
            // The new entry is the last row, at index Count - 1. With two entries, for example,
            // the third lands at row 2, and editing starts in its card name cell.
            dgvDeck.CurrentCell = dgvDeck.Rows[entries.Count - 1].Cells[0];
            dgvDeck.BeginEdit(true);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            showErrors(() =>
            {
                deck.deserialize(openFileDialog1.FileName);
                // Rebinds to whatever list the deck holds after reading, so the grid shows the
                // entries just read.
                dgvDeck.DataSource = new BindingList<DeckEntry>(deck.DeckEntries);
            });
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the Open dialog's deck filter, so a saved deck gets the extension that Open
            // looks for.
            string file = askSaveFile(openFileDialog1.Filter);
            if (file != null)
                showErrors(() => deck.serialize(file));
        }

        private void txtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = askSaveFile("Text files|*.txt");
            if (file != null)
                showErrors(() => Exporters.exportToTxt(file, deck.DeckEntries));
        }

        private void pdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = askSaveFile("PDF files|*.pdf");
            if (file == null)
                return;

            Exception error = null;
            using (var dialog = new ProgressDialog())
            {
                var worker = new BackgroundWorker();
                // Progress arrives as a fraction and is scaled to a percentage, so 0.5 becomes 50.
                // This callback runs on the worker thread.
                worker.DoWork += (s, a) => Exporters.exportToPdf(file, deck.DeckEntries, Program.AppConfig.PdfPageSize,
                    percent => dialog.SetProgressValue((int)(percent * 100)));
                worker.RunWorkerCompleted += (s, a) =>
                {
                    // The worker's exception is kept and shown once the modal progress dialog has
                    // returned.
                    error = a.Error;
                    dialog.Close();
                };
                // Starting the worker from Shown means the dialog is already on screen before a
                // quick export can call Close on it.
                dialog.Shown += (s, a) => worker.RunWorkerAsync();
                dialog.ShowDialog(this);
            }
            if (error != null)
                showError(error);
        }

        private void htmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = askSaveFile("HTML files|*.html");
            if (file != null)
                showErrors(() => Exporters.exportToHtml(file, deck.DeckEntries, CreateGraphics(), null));
        }

        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modeless and owned by this form, so the main window stays usable; each click opens
            // another window.
            new StatisticsForm().Show(this);
        }
    }
}
