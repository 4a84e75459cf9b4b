/*
 * Drives MainForm through LoadMap and through controls looked up by their designer names, reading
 * grid cells with the Rows helper. FilledForm shows the form, loads the sample and fills speed, a
 * capacity of 500 and all three shops.
 */
namespace СityDelivery.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Главное окно: открытие карты и составление графика.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void LoadMap_ShowsWarehouseAndShopsAlsoOnSecondLoad()
        {
            using (MainForm form = new MainForm())
            {
                // Loading twice checks that both grids are cleared rather than appended to.
                for (int load = 0; load < 2; load++)
                {
                    form.LoadMap(Sample.Path);

                    Assert.Equal("Перекрестков: 6, склад: Ленина и Садовая", form.Controls["labelMap"].Text);
                    Assert.Equal(
                        new[] { "Ленина Лесная", "Мира Садовая", "Мира Школьная" },
                        Rows(form, "dataGridViewShops").Select(cells => cells[0] + " " + cells[1]));
                }
            }
        }

        [Fact]
        public void ScheduleButton_ShowsDeliveryTable()
        {
            using (MainForm form = FilledForm("40"))
            {
                // PerformClick raises Click only for a visible, enabled button; a null caption
                // means no error box.
                Assert.Null(Sample.CloseMessageBox(((Button)form.Controls["buttonSchedule"]).PerformClick));

                Assert.Equal(
                    new[]
                    {
                        "08:00 08:01 Склад|Мира и Садовая 1113",
                        "08:31 08:35 Мира и Садовая|Ленина и Лесная 2366",
                        "08:35 08:39 Ленина и Лесная|Мира и Школьная 2992",
                    },
                    Rows(form, "dataGridViewSchedule").Select(cells => string.Format("{0} {1} {2}|{3} {4}", cells).Replace("Магазин на пересечении улиц: ", string.Empty)));
            }
        }

        [Fact]
        public void ScheduleButton_RefusesEmptySpeed()
        {
            using (MainForm form = FilledForm(string.Empty))
            {
                string caption = Sample.CloseMessageBox(((Button)form.Controls["buttonSchedule"]).PerformClick);

                // An empty speed fails int.TryParse, so the "Ошибка" box appears and no schedule
                // rows are added.
                Assert.Equal("Ошибка", caption);
                Assert.Empty(Rows(form, "dataGridViewSchedule"));
            }
        }

        /// <summary>
        /// Окно с открытым примером карты, заполненными скоростью, грузоподъемностью и магазинами.
        /// </summary>
        private static MainForm FilledForm(string speed)
        {
            MainForm form = new MainForm();
            // Show is needed so that PerformClick on the schedule button can fire.
            form.Show();
            form.LoadMap(Sample.Path);
            form.Controls["textBoxSpeed"].Text = speed;
            form.Controls["textBoxCapacity"].Text = "500";
            DataGridView shops = (DataGridView)form.Controls["dataGridViewShops"];
            // Rows follow Data.Shops order 1, 3, 5; the 500 kg total equals capacity, so one trip
            // covers all three.
            string[] weights = { "150", "300", "50" };
            for (int k = 0; k < 3; k++)
            {
                shops.Rows[k].Cells[2].Value = weights[k];
                // "12:00" parses as 720 minutes.
                shops.Rows[k].Cells[3].Value = "12:00";
            }

            return form;
        }

        private static object[][] Rows(Form form, string grid)
        {
            // Returns each row's raw cell values, so string.Format can take the array directly as
            // its arguments.
            return ((DataGridView)form.Controls[grid]).Rows.Cast<DataGridViewRow>().Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray()).ToArray();
        }
    }
}
