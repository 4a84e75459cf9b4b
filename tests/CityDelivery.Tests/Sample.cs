namespace СityDelivery.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Общее для тестов: пример карты и закрытие окна сообщения. Data статичен, поэтому тесты идут по одному.
    /// </summary>
    internal static class Sample
    {
        /// <summary>
        /// Путь к samples/city.osm, скопированному рядом с тестами.
        /// </summary>
        internal static readonly string Path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "city.osm");

        /// <summary>
        /// Загрузка примера карты так же, как это делает главное окно.
        /// </summary>
        internal static void Load()
        {
            using (MainForm form = new MainForm())
            {
                form.LoadMap(Path);
            }
        }

        /// <summary>
        /// Выполняет действие и закрывает окно сообщения, которое оно покажет.
        /// </summary>
        /// <param name="action">Действие.</param>
        /// <returns>Заголовок окна сообщения или null, если его не было.</returns>
        internal static string CloseMessageBox(Action action)
        {
            string caption = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
                    if (box != null && !(box is MainForm))
                    {
                        caption = box.Text;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }

            return caption;
        }
    }
}
