namespace СityDelivery
{
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Holds one XmlDocument for its whole lifetime; each successful OpenFile replaces the content.
    /// </summary>
    internal class XMLFile
    {
        private XmlDocument OSMFile;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="XMLFile"/>.
        /// </summary>
        public XMLFile()
        {
            this.OSMFile = new XmlDocument();
        }

        /// <summary>
        /// Открытие XML файла.
        /// </summary>
        /// <param name="filePath">Путь к файлу.</param>
        /// <returns>В случае успеха открытия файла возвращает true иначе false.</returns>
        public bool OpenFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    // Any read or parse error is reported as false instead of an exception.
                    this.OSMFile.LoadXml(File.ReadAllText(filePath));
                }
                catch
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Возвращение открытого XML-файла.
        /// </summary>
        /// <returns>XML-документ.</returns>
        public XmlDocument GetXML()
        {
            if (this.OSMFile != null)
            {
                return this.OSMFile;
            }

            return null;
        }
    }
}
