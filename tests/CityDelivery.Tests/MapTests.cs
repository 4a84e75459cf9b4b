/*
 * Checks map handling on the sample file: the boolean result of XMLFile.OpenFile for good, missing
 * and non-XML files; what scanning stores in Data; and the length matrix CreateMatrix builds.
 */
namespace СityDelivery.Tests
{
    using System.IO;
    using System.Xml;
    using Xunit;

    /// <summary>
    /// Открытие карты, поиск перекрестков, склада и магазинов, матрица длин.
    /// </summary>
    public class MapTests
    {
        [Fact]
        public void OpenFile_AcceptsSampleAndRefusesMissingOrBrokenFile()
        {
            // The temporary file exists but holds text that is not XML, so opening it must fail.
            string broken = Path.GetTempFileName();
            File.WriteAllText(broken, "это не XML");

            Assert.True(new XMLFile().OpenFile(Sample.Path));
            Assert.False(new XMLFile().OpenFile(Sample.Path + ".missing"));
            Assert.False(new XMLFile().OpenFile(broken));
        }

        [Fact]
        public void Scanning_FindsCrossroadsWarehouseShopsAndModifiedNode()
        {
            XMLFile file = new XMLFile();
            file.OpenFile(Sample.Path);
            XMLFileProcessing processing = new XMLFileProcessing();

            // The scan order matches LoadMap.
            processing.StartFileScanning(file.GetXML());
            processing.getInfoFromFile(file.GetXML());

            Assert.Equal(6, processing.GetVerticesAmount());
            Assert.Equal(6, Data.nodesList.Count);
            // Node 0 (Ленина and Садовая) is the warehouse; nodes 1, 3 and 5 are shops.
            Assert.Equal(0, Data.warehouse);
            Assert.Equal(new[] { 1, 3, 5 }, Data.Shops);
            Assert.Equal(new[] { "Ленина", "Садовая" }, Data.nodesList[0].StreetArray);
            // List index 4 holds NodeId 5, so positions in the list and node ids are not the same.
            Assert.Equal(5, Data.nodesList[4].NodeId);
            Assert.Equal(55.76, Data.nodesList[4].NodeLat);
            Assert.Equal(37.62, Data.nodesList[4].NodeLon);

            // Повторный просмотр тем же объектом не оставляет перекрестков прежней карты.
            XmlDocument empty = new XmlDocument();
            // Rescanning an empty map with the same object must clear the crossroads of the
            // earlier one.
            empty.LoadXml("<osm />");
            processing.StartFileScanning(empty);

            Assert.Empty(Data.nodesList);
        }

        [Fact]
        public void CreateMatrix_JoinsCrossroadsOnCommonStreetInMetres()
        {
            XMLFile file = new XMLFile();
            file.OpenFile(Sample.Path);
            XMLFileProcessing processing = new XMLFileProcessing();
            processing.StartFileScanning(file.GetXML());

            // Only StartFileScanning runs before CreateMatrix here.
            float[,] matrix = processing.CreateMatrix();

            // The diagonal is -1, while entries 4 and 5 are 0; the other values are lengths in
            // metres.
            Assert.Equal(-1, matrix[0, 0]);
            Assert.Equal(1253, matrix[0, 1]);
            Assert.Equal(3133, matrix[0, 2]);
            Assert.Equal(1113, matrix[0, 3]);
            Assert.Equal(0, matrix[0, 4]);
            Assert.Equal(0, matrix[0, 5]);
        }
    }
}
