using System;
using System.Windows.Forms;

namespace GeneralTools
{
    /// <summary>
    /// Shows an exception's message and details; OK closes it.
    /// </summary>
    public partial class ExceptionForm : Form
    {
        public ExceptionForm(Exception exception)
        {
            InitializeComponent();
            lMessage.Text = exception.Message;
            tbDetails.Text = exception.ToString();
        }
    }
}
