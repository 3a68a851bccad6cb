/*
 * Shows the process's private memory in a small window, refreshed on each tick of a timer that
 * starts when the form loads.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace MtgPrinter
{
    public partial class StatisticsForm : Form
    {
        public StatisticsForm()
        {
            InitializeComponent();
        }

        private void StatisticsForm_Load(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            SetFormData();
        }

        private void SetFormData()
        {
            // Update the values for the statistics.
            Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            long privateMemSize = currentProcess.PrivateMemorySize64;
            currentProcess.Dispose();
            // N0 adds group separators with no decimals, so 12345678 shows as 12,345,678 under an
            // English culture.
            lPrivateMemory.Text = privateMemSize.ToString("N0");
        }
    }
}
