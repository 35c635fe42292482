using System;
using System.Linq;
using System.Windows.Forms;
using SetupUtil.DialogForm;
using Xunit;

namespace DataTransport.Tests
{
    [Collection("Wizard")]
    public class VaelgDatasaetTests
    {
        /// <summary>Makes a row the current one, as a click on it does.</summary>
        private static void Choose(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        }

        /// <summary>Selects these rows together, in this order, as shift- and ctrl-clicks do.</summary>
        private static void ChooseSeveral(DataGridView grid, params int[] rows)
        {
            Choose(grid, rows[0]);
            foreach (var row in rows)
            {
                grid.Rows[row].Selected = true;
            }
        }

        private static string[] SystemIds(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => ((DatasaetVis)row.DataBoundItem).SystemId).ToArray();
        }

        [Fact]
        public void Data_sets_move_both_ways_by_button_space_and_double_click_and_the_counters_and_Next_follow()
        {
            using (var wizard = WizardFixture.AtDataSetStep(TestPaths.NewFolder()))
            {
                var available = WizardFixture.Find<DataGridView>(wizard, "dataGridViewVaelgDatasaet");
                var chosen = WizardFixture.Find<DataGridView>(wizard, "dataGridViewSelectedDatasaet");
                var next = WizardFixture.Find<Button>(wizard, "buttonNext");
                Assert.Equal(new[] { "BK01", "BK02", "R100" }, SystemIds(available));

                Choose(available, 2);
                WizardFixture.Find<Button>(wizard, "buttonTilfoejSelectede").PerformClick();
                Choose(available, 1);
                WizardFixture.Raise(available, "OnKeyUp", new KeyEventArgs(Keys.Space));
                Choose(available, 0);
                // Mono's grid never raises CellContentDoubleClick itself; Windows does on a double-click.
                WizardFixture.Raise(available, "OnCellContentDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(new[] { "R100", "BK02", "BK01" }, SystemIds(chosen));
                Assert.Empty(SystemIds(available));
                Assert.Equal("0", WizardFixture.Find<Label>(wizard, "labelCountAvailable").Text);
                Assert.Equal("3", WizardFixture.Find<Label>(wizard, "labelCountSelected").Text);
                Assert.True(next.Enabled);

                next.PerformClick();
                WizardFixture.Find<Button>(wizard, "buttonBack").PerformClick();
                Assert.Equal(new[] { "R100", "BK02", "BK01" }, SystemIds(chosen));

                Choose(chosen, 2);
                WizardFixture.Find<Button>(wizard, "buttonFjern").PerformClick();
                Choose(chosen, 1);
                WizardFixture.Raise(chosen, "OnKeyUp", new KeyEventArgs(Keys.Space));
                Assert.True(next.Enabled);
                Choose(chosen, 0);
                WizardFixture.Raise(chosen, "OnCellContentDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(new[] { "BK01", "BK02", "R100" }, SystemIds(available));
                Assert.Equal("3", WizardFixture.Find<Label>(wizard, "labelCountAvailable").Text);
                Assert.Equal("0", WizardFixture.Find<Label>(wizard, "labelCountSelected").Text);
                Assert.False(next.Enabled);

                ChooseSeveral(available, 0, 1, 2);
                WizardFixture.Find<Button>(wizard, "buttonTilfoejSelectede").PerformClick();
                Assert.Equal(new[] { "BK01", "BK02", "R100" }, SystemIds(chosen).OrderBy(id => id));
                Assert.Empty(SystemIds(available));
                ChooseSeveral(chosen, Array.IndexOf(SystemIds(chosen), "BK01"), Array.IndexOf(SystemIds(chosen), "R100"));
                WizardFixture.Find<Button>(wizard, "buttonFjern").PerformClick();
                Assert.Equal(new[] { "BK01", "R100" }, SystemIds(available).OrderBy(id => id));
                Assert.Equal(new[] { "BK02" }, SystemIds(chosen));
                Assert.True(next.Enabled);
            }
        }

        [Fact]
        public void The_search_filters_by_name_whole_source_type_and_SystemId_and_Ryd_clears_it()
        {
            using (var wizard = WizardFixture.AtDataSetStep(TestPaths.NewFolder()))
            {
                var available = WizardFixture.Find<DataGridView>(wizard, "dataGridViewVaelgDatasaet");
                var search = WizardFixture.Find<TextBox>(wizard, "textBoxSearch");
                var filter = WizardFixture.Find<Button>(wizard, "buttonSearch");

                search.Text = "REJSER";
                filter.PerformClick();
                Assert.Equal(new[] { "R100" }, SystemIds(available));
                search.Text = "indfak";
                filter.PerformClick();
                Assert.Equal(new[] { "BK01", "BK02" }, SystemIds(available));
                search.Text = "indf";
                filter.PerformClick();
                Assert.Empty(SystemIds(available));
                search.Text = "100";
                filter.PerformClick();
                Assert.Equal(new[] { "R100" }, SystemIds(available));

                Choose(available, 0);
                WizardFixture.Find<Button>(wizard, "buttonTilfoejSelectede").PerformClick();
                Assert.Equal(new[] { "BK01", "BK02" }, SystemIds(available));
                Assert.Equal(new[] { "R100" }, SystemIds(WizardFixture.Find<DataGridView>(wizard, "dataGridViewSelectedDatasaet")));

                search.Text = "02";
                filter.PerformClick();
                Assert.Equal(new[] { "BK02" }, SystemIds(available));
                WizardFixture.Find<Button>(wizard, "buttonRydFilter").PerformClick();
                Assert.Equal(new[] { "BK01", "BK02" }, SystemIds(available));
            }
        }
    }
}
