/*
 * Small fixed dialog showing a progress bar whose value can be set from any thread:
 * SetProgressValue re-invokes itself on the bar's UI thread when called from another thread.
 */
using System;
using System.Windows.Forms;

namespace MtgPrinter
{
    public partial class ProgressDialog : Form
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }


        public void SetProgressValue(int value)
        {
            if (!this.progressBar1.InvokeRequired)
            {
                this.progressBar1.Value = value;
                return;
            }

            this.progressBar1.Invoke(new SetProgressValueDelegate(this.SetProgressValue), value);
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        private delegate void SetProgressValueDelegate(int value);
    }
}
