/*
 * Tests Algorithm through the static Data. Each test sets Data fields, using either a hand-built
 * matrix or the sample map via Sample.Load followed by speed, capacity and shops. It then checks
 * the returned values or Data.pathList. Each MakeShedule call is wrapped in
 * Sample.CloseMessageBox, so a null result means no message box appeared.
 */
namespace СityDelivery.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// Кратчайшие пути, порядок объезда и график доставки.
    /// </summary>
    public class AlgorithmTests
    {
        /// <summary>
        /// These are the place names as they appear in PlaceFrom and PlaceTo.
        /// </summary>
        private const string Warehouse = "Склад";
        private const string Shop1 = "Магазин на пересечении улиц: Ленина и Лесная";
        private const string Shop3 = "Магазин на пересечении улиц: Мира и Садовая";
        private const string Shop5 = "Магазин на пересечении улиц: Мира и Школьная";

        [Fact]
        public void GetShortPaths_TakesShorterDetourAndKeepsDirectStreet()
        {
            // The diagonal is -1; going from 0 to 2 via 1 costs 3+4=7, which is less than the
            // direct 10.
            Data.ConnectivityMatrix = new float[,] { { -1, 3, 10 }, { 3, -1, 4 }, { 10, 4, -1 } };

            float[,] paths = new Algorithm().GetShortPaths(Data.ConnectivityMatrix);

            Assert.Equal(7, paths[0, 2]);
            Assert.Equal(3, paths[0, 1]);
            Assert.Equal(4, paths[2, 1]);
        }

        [Fact]
        public void GetOrderList_VisitsEachShopOnceNearestFirst()
        {
            Sample.Load();
            // A weight of shop*100 tells the shops apart; 720 is 12:00.
            Data.shopsInfoList = Data.Shops.Select(shop => new Data.shopsInfo(shop, shop * 100, 720)).ToList();
            Algorithm algorithm = new Algorithm();
            algorithm.fillRemainList();

            List<int> order = algorithm.GetOrderList(Data.warehouse);

            // From the warehouse, shop 3 at 1113 m is nearer than shop 1 at 1253 m.
            Assert.Equal(new[] { 3, 1, 5 }, order);
            // Ordering must leave shopsInfoList and its weights unchanged.
            Assert.Equal(new float[] { 300, 100, 500 }, Data.shopsInfoList.Select(shop => shop.ShopWeight));
        }

        [Fact]
        public void MakeShedule_SplitsLoadByCapacityAndCarriesLeftoverOn()
        {
            Sample.Load();
            Data.speed = 60;
            Data.weightRestriction = 500;
            // 700 kg exceeds the 500 limit. The first trip takes 500 kg to shop 3 and returns; the
            // second takes the remaining 200 plus shop 1's 100.
            Data.shopsInfoList = new List<Data.shopsInfo> { new Data.shopsInfo(3, 700, 1440), new Data.shopsInfo(1, 100, 1440) };

            Assert.Null(Sample.CloseMessageBox(() => new Algorithm().MakeShedule(new List<int> { 3, 1 })));

            // 1113 м при 60 км/ч — 1,1 минуты, погрузка и разгрузка по 30 минут.
            Assert.Equal(
                new[] { "480-481 Склад-" + Shop3, "511-512 " + Shop3 + "-Склад", "542-543 Склад-" + Shop3, "573-575 " + Shop3 + "-" + Shop1 },
                Data.pathList.Select(path => path.TimeFrom + "-" + path.TimeTo + " " + path.PlaceFrom + "-" + path.PlaceTo));
            // 2366 m is the shop 3 to shop 1 leg.
            Assert.Equal(new float[] { 1113, 1113, 1113, 2366 }, Data.pathList.Select(path => path.Distance));
        }

        [Fact]
        public void MakeShedule_SwapsLateShopWithPreviousOnce()
        {
            Sample.Load();
            Data.speed = 40;
            Data.weightRestriction = 500;
            // 560 is 09:20. At 500 kg each, every trip carries one shop's load and returns to the
            // warehouse.
            Data.shopsInfoList = new List<Data.shopsInfo> { new Data.shopsInfo(3, 500, 1440), new Data.shopsInfo(5, 500, 560), new Data.shopsInfo(1, 500, 1440) };
            List<int> order = new List<int> { 3, 5, 1 };

            Assert.Null(Sample.CloseMessageBox(() => new Algorithm().MakeShedule(order)));

            // The list passed in is changed in place: late shop 5 trades places with the shop
            // before it.
            Assert.Equal(new[] { 5, 3, 1 }, order);
            Assert.Equal(new[] { Shop5, Warehouse, Shop3, Warehouse, Shop1, Warehouse }, Data.pathList.Select(path => path.PlaceTo));
            // The last return to the warehouse arrives at 649, which is 10:49.
            Assert.Equal(649, Data.pathList.Last().TimeTo);
        }

        [Fact]
        public void MakeShedule_GivesUpWhenSwappedShopIsLateAgain()
        {
            Sample.Load();
            Data.speed = 40;
            Data.weightRestriction = 500;
            // Both deadlines (540 and 560) are tight, so after the one swap the other shop is
            // late.
            Data.shopsInfoList = new List<Data.shopsInfo> { new Data.shopsInfo(3, 500, 540), new Data.shopsInfo(5, 500, 560) };

            string caption = Sample.CloseMessageBox(() => new Algorithm().MakeShedule(new List<int> { 3, 5 }));

            // On failure a box captioned "Неудача" appears and Data.pathList is left empty.
            Assert.Equal("Неудача", caption);
            Assert.Empty(Data.pathList);
        }
    }
}
