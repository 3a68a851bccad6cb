/*
 * Starts the WinForms app. It loads settings from an XML file in the user's application data
 * folder into AppConfig, which the rest of the program reads. It then runs the main form and saves
 * the settings back when that form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GeneralTools;

namespace MtgPrinter
{
    static class Program
    {
        public static MtgPrinterConfiguration AppConfig { get; set; }

        public static string getWorkpath()
        {
            // Ends with a separator, so callers append a file name directly.
            return Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MtgPrinter") + Path.DirectorySeparatorChar;
        }
        
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                AppConfig = ApplicationConfiguration.Deserialize<MtgPrinterConfiguration>(getWorkpath() + "settings.xml");
            }
            catch (FileNotFoundException)
            {
            }
            catch (Exception exp)
            {
                using (var dialog = new ExceptionForm(exp))
                    dialog.ShowDialog();
            }
            finally
            {
                // A missing file passes silently, and any other load error is shown first; either
                // way defaults fill the gap, so AppConfig is never null once Form1 runs.
                if (AppConfig == null)
                    AppConfig = new MtgPrinterConfiguration();
            }

            var frm1 = new Form1();
            frm1.FormClosed += frm1_FormClosed;

            Application.Run(frm1);
        }

        static void frm1_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ApplicationConfiguration.Serialize<MtgPrinterConfiguration>(AppConfig, getWorkpath() + "settings.xml");
            }
            catch (Exception exp)
            {
                using (var dialog = new ExceptionForm(exp))
                    dialog.ShowDialog();
            }
        }
    }
}
