/*
 * Drives the main window through two steps. First, a file picked in the dialog is opened, scanned
 * for crossroads, the warehouse and shops, and turned into a length matrix and shortest paths, all
 * stored in the static Data members; the warehouse and shop rows are then shown. Second, pressing
 * the schedule button validates speed, capacity and each shop row's weight and deadline, writes
 * them into Data, and runs Algorithm. The resulting Data.pathList is copied into the lower grid.
 * Scheduling relies on LoadMap having filled Data.Shops, and row k of the shop grid must stay
 * matched to Data.Shops[k].
 */
namespace СityDelivery
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Главное окно: открытие карты, параметры доставки и график.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Открытый файл карты.
        /// </summary>
        private XMLFile xmlFile = new XMLFile();

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="MainForm"/>.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Загрузка карты: перекрестки, склад, магазины, матрица длин и кратчайшие пути.
        /// </summary>
        /// <param name="filePath">Путь к файлу карты.</param>
        public void LoadMap(string filePath)
        {
            // When opening fails, the message box and early return leave the previous Data, grids
            // and button state as they were.
            if (!this.xmlFile.OpenFile(filePath))
            {
                MessageBox.Show("Не удалось открыть файл карты", "Ошибка");
                return;
            }

            XMLFileProcessing processing = new XMLFileProcessing();
            // Both scans read the same document, in the same order MapTests uses, before
            // CreateMatrix builds lengths from what they collected.
            processing.StartFileScanning(this.xmlFile.GetXML());
            processing.getInfoFromFile(this.xmlFile.GetXML());
            Data.ConnectivityMatrix = processing.CreateMatrix();
            // Data.paths holds shortest lengths; for example, streets 0–1 of 3 and 1–2 of 4 beat a
            // direct 0–2 of 10, giving 7.
            Data.paths = new Algorithm().GetShortPaths(Data.ConnectivityMatrix);

            Data.NodesStruct warehouse = Data.nodesList[Data.warehouse];
            // With the sample map this reads "Перекрестков: 6, склад: Ленина и Садовая".
            this.labelMap.Text = "Перекрестков: " + processing.GetVerticesAmount() + ", склад: " + warehouse.StreetArray[0] + " и " + warehouse.StreetArray[1];
            // Clearing first keeps a second load from appending rows to the first map's shops.
            this.dataGridViewShops.Rows.Clear();
            foreach (int shop in Data.Shops)
            {
                // Only the two street cells are filled; weight and deadline are left empty for the
                // user to type.
                this.dataGridViewShops.Rows.Add(Data.nodesList[shop].StreetArray[0], Data.nodesList[shop].StreetArray[1]);
            }

            // The old schedule belonged to the previous map, so it is dropped.
            this.dataGridViewSchedule.Rows.Clear();
            // The button is enabled only when at least one shop was found.
            this.buttonSchedule.Enabled = Data.Shops.Count > 0;
        }

        /// <summary>
        /// Время в минутах от полуночи в виде чч:мм.
        /// </summary>
        /// <param name="minutes">Минуты от полуночи.</param>
        /// <returns>Строка чч:мм.</returns>
        private static string FormatTime(int minutes)
        {
            // For example, 575 gives "09:35"; 1440 gives "24:00" because hours are not wrapped.
            return (minutes / 60).ToString("00") + ":" + (minutes % 60).ToString("00");
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.LoadMap(this.openFileDialog.FileName);
            }
        }

        private void buttonSchedule_Click(object sender, EventArgs e)
        {
            int speed;
            float capacity;
            // Checks short-circuit left to right; speed must be an integer and capacity a float,
            // both parsed with the current culture, so an empty field fails.
            if (!int.TryParse(this.textBoxSpeed.Text, out speed) || speed <= 0 || !float.TryParse(this.textBoxCapacity.Text, out capacity) || capacity <= 0)
            {
                MessageBox.Show("Скорость и грузоподъемность должны быть числами больше нуля", "Ошибка");
                return;
            }

            List<Data.shopsInfo> shopsInfoList = new List<Data.shopsInfo>();
            // The loop count comes from Data.Shops but the cells come from grid row k, which
            // relies on LoadMap having added one row per shop in that order.
            for (int k = 0; k < Data.Shops.Count; k++)
            {
                float weight;
                TimeSpan deadline;
                DataGridViewCellCollection cells = this.dataGridViewShops.Rows[k].Cells;
                // An empty cell gives an empty string and fails parsing; the deadline must match
                // h:mm, so "12:00" becomes 720 minutes.
                if (!float.TryParse(Convert.ToString(cells[2].Value), out weight) || !TimeSpan.TryParseExact(Convert.ToString(cells[3].Value), "h\\:mm", CultureInfo.InvariantCulture, out deadline))
                {
                    MessageBox.Show("Укажите вес товаров и срок доставки (чч:мм) для каждого магазина", "Ошибка");
                    // The first bad row aborts the whole click before anything is written into
                    // Data.
                    return;
                }

                shopsInfoList.Add(new Data.shopsInfo(Data.Shops[k], weight, (float)deadline.TotalMinutes));
            }

            // Data is written only after every input has passed validation.
            Data.speed = speed;
            Data.weightRestriction = capacity;
            Data.shopsInfoList = shopsInfoList;
            Algorithm algorithm = new Algorithm();
            // fillRemainList runs before GetOrderList, as in AlgorithmTests. The order starts from
            // the warehouse, and MakeShedule may reorder it, show a message, or leave
            // Data.pathList empty.
            algorithm.fillRemainList();
            algorithm.MakeShedule(algorithm.GetOrderList(Data.warehouse));

            this.dataGridViewSchedule.Rows.Clear();
            foreach (Data.pathDescriptionStruct path in Data.pathList)
            {
                // Times are minutes from midnight, so 480 shows as 08:00.
                this.dataGridViewSchedule.Rows.Add(FormatTime(path.TimeFrom), FormatTime(path.TimeTo), path.PlaceFrom, path.PlaceTo, path.Distance);
            }
        }
    }
}
