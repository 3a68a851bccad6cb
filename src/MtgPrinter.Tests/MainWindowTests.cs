/*
 * Drives the main form on an STA thread. Adding rows through the Add menu and typing into the edit
 * control must reach the MtgDeck that Form1 saves and exports, and deleting a grid row must remove
 * the entry from that same list. The Statistics menu must open a window whose memory label moves
 * off "0" within a few seconds. withMainWindow sets Program.AppConfig first because Form1's
 * constructor reads it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MtgLib;
using Xunit;

namespace MtgPrinter.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Shows the main window with default settings and hands it, its grid and its menu to
        /// the test.
        /// </summary>
        private static void withMainWindow(Action<Form1, DataGridView, MenuStrip> test)
        {
            Program.AppConfig = new MtgPrinterConfiguration();
            Ui.Run(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    // Lets the form finish showing and laying out before the test touches the grid
                    // or the menu.
                    Application.DoEvents();
                    test(form, form.Controls.OfType<DataGridView>().Single(), form.MainMenuStrip);
                    form.Close();
                }
            });
        }

        private static ToolStripItem menuItem(MenuStrip menu, string name)
        {
            return menu.Items.Find(name, true).Single();
        }

        [Fact]
        public void EntriesAreAddedEditedAndRemovedInTheDeck()
        {
            withMainWindow((form, grid, menu) =>
            {
                foreach (string name in new[] { "Forest", "Shock" })
                {
                    menuItem(menu, "addToolStripMenuItem").PerformClick();
                    grid.EditingControl.Text = name;
                }
                // Commits the last name typed. The earlier one was committed when the next Add
                // moved the current cell.
                grid.EndEdit();
                // The deck that Save and the exports read.
                var deck = (MtgDeck)typeof(Form1).GetField("deck", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // Kept as a reference, so the deletion below is checked against the same list that
                // the grid edits.
                var entries = deck.DeckEntries;
                Assert.Equal(new[] { "Forest", "Shock" }, entries.Select(e => e.CardName));

                grid.CurrentCell = grid.Rows[0].Cells[0];
                // DataGridView deletes the selected rows on Delete, so row 0, holding Forest, is
                // selected and Shock should be left.
                grid.Rows[0].Selected = true;
                // The Delete key, as DataGridView handles it.
                typeof(DataGridView).GetMethod("ProcessDeleteKey", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { Keys.Delete });
                Application.DoEvents();
                Assert.Equal("Shock", entries.Single().CardName);
            });
        }

        [Fact]
        public void StatisticsShowThePrivateMemory()
        {
            withMainWindow((form, grid, menu) =>
            {
                menuItem(menu, "statisticsToolStripMenuItem").PerformClick();
                Form statistics = Application.OpenForms.OfType<StatisticsForm>().Single();
                Control memory = statistics.Controls.Find("lPrivateMemory", true).Single();

                // Polls up to 50 times at 50 ms, about 2.5 seconds, pumping messages so the
                // statistics window can update its label.
                for (int i = 0; i < 50 && memory.Text == "0"; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.NotEqual("0", memory.Text);
                statistics.Close();
            });
        }
    }
}
