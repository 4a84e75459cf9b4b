namespace СityDelivery
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Точка входа программы.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Запуск главного окна.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
