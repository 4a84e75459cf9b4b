namespace СityDelivery
{
    /// <summary>
    /// Элементы главного окна.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Label labelMap;
        private System.Windows.Forms.DataGridView dataGridViewShops;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStreet1;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStreet2;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDeadline;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.TextBox textBoxSpeed;
        private System.Windows.Forms.Label labelCapacity;
        private System.Windows.Forms.TextBox textBoxCapacity;
        private System.Windows.Forms.Button buttonSchedule;
        private System.Windows.Forms.DataGridView dataGridViewSchedule;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTimeFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTimeTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPlaceFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPlaceTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDistance;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        /// <summary>
        /// Освобождение всех используемых ресурсов.
        /// </summary>
        /// <param name="disposing">true, если управляемые ресурсы должны быть удалены.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Метод для поддержки конструктора форм.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOpen = new System.Windows.Forms.Button();
            this.labelMap = new System.Windows.Forms.Label();
            this.dataGridViewShops = new System.Windows.Forms.DataGridView();
            this.columnStreet1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnStreet2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDeadline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.textBoxSpeed = new System.Windows.Forms.TextBox();
            this.labelCapacity = new System.Windows.Forms.Label();
            this.textBoxCapacity = new System.Windows.Forms.TextBox();
            this.buttonSchedule = new System.Windows.Forms.Button();
            this.dataGridViewSchedule = new System.Windows.Forms.DataGridView();
            this.columnTimeFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTimeTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPlaceFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPlaceTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewShops).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewSchedule).BeginInit();
            this.SuspendLayout();

            // buttonOpen
            this.buttonOpen.Location = new System.Drawing.Point(12, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(140, 27);
            this.buttonOpen.Text = "Открыть карту";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);

            // labelMap
            this.labelMap.AutoSize = true;
            this.labelMap.Location = new System.Drawing.Point(165, 18);
            this.labelMap.Name = "labelMap";
            this.labelMap.Text = "Карта не открыта";

            // dataGridViewShops
            this.dataGridViewShops.AllowUserToAddRows = false;
            this.dataGridViewShops.AllowUserToDeleteRows = false;
            this.dataGridViewShops.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewShops.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.columnStreet1, this.columnStreet2, this.columnWeight, this.columnDeadline });
            this.dataGridViewShops.Location = new System.Drawing.Point(12, 50);
            this.dataGridViewShops.Name = "dataGridViewShops";
            this.dataGridViewShops.Size = new System.Drawing.Size(960, 150);
            this.columnStreet1.HeaderText = "Улица";
            this.columnStreet1.ReadOnly = true;
            this.columnStreet2.HeaderText = "Улица";
            this.columnStreet2.ReadOnly = true;
            this.columnWeight.HeaderText = "Вес товаров, кг";
            this.columnDeadline.HeaderText = "Доставить до, чч:мм";

            // labelSpeed, textBoxSpeed
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Location = new System.Drawing.Point(12, 215);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Text = "Скорость, км/ч";
            this.textBoxSpeed.Location = new System.Drawing.Point(170, 212);
            this.textBoxSpeed.Name = "textBoxSpeed";
            this.textBoxSpeed.Size = new System.Drawing.Size(100, 22);

            // labelCapacity, textBoxCapacity
            this.labelCapacity.AutoSize = true;
            this.labelCapacity.Location = new System.Drawing.Point(12, 245);
            this.labelCapacity.Name = "labelCapacity";
            this.labelCapacity.Text = "Грузоподъемность, кг";
            this.textBoxCapacity.Location = new System.Drawing.Point(170, 242);
            this.textBoxCapacity.Name = "textBoxCapacity";
            this.textBoxCapacity.Size = new System.Drawing.Size(100, 22);

            // buttonSchedule
            this.buttonSchedule.Enabled = false;
            this.buttonSchedule.Location = new System.Drawing.Point(290, 240);
            this.buttonSchedule.Name = "buttonSchedule";
            this.buttonSchedule.Size = new System.Drawing.Size(160, 27);
            this.buttonSchedule.Text = "Составить график";
            this.buttonSchedule.Click += new System.EventHandler(this.buttonSchedule_Click);

            // dataGridViewSchedule
            this.dataGridViewSchedule.AllowUserToAddRows = false;
            this.dataGridViewSchedule.AllowUserToDeleteRows = false;
            this.dataGridViewSchedule.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSchedule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.columnTimeFrom, this.columnTimeTo, this.columnPlaceFrom, this.columnPlaceTo, this.columnDistance });
            this.dataGridViewSchedule.Location = new System.Drawing.Point(12, 280);
            this.dataGridViewSchedule.Name = "dataGridViewSchedule";
            this.dataGridViewSchedule.ReadOnly = true;
            this.dataGridViewSchedule.Size = new System.Drawing.Size(960, 270);
            this.columnTimeFrom.FillWeight = 25;
            this.columnTimeFrom.HeaderText = "Отправление";
            this.columnTimeTo.FillWeight = 25;
            this.columnTimeTo.HeaderText = "Прибытие";
            this.columnPlaceFrom.HeaderText = "Откуда";
            this.columnPlaceTo.HeaderText = "Куда";
            this.columnDistance.FillWeight = 25;
            this.columnDistance.HeaderText = "Расстояние, м";

            // openFileDialog
            this.openFileDialog.Filter = "Карты OpenStreetMap (*.osm;*.xml)|*.osm;*.xml";

            // MainForm
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.labelMap);
            this.Controls.Add(this.dataGridViewShops);
            this.Controls.Add(this.labelSpeed);
            this.Controls.Add(this.textBoxSpeed);
            this.Controls.Add(this.labelCapacity);
            this.Controls.Add(this.textBoxCapacity);
            this.Controls.Add(this.buttonSchedule);
            this.Controls.Add(this.dataGridViewSchedule);
            this.Name = "MainForm";
            this.Text = "Доставка по городу";
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewShops).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewSchedule).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
