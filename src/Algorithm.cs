namespace СityDelivery
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Класс, отвечающий за вычисление кратчайшего пути и составление графика.
    /// </summary>
    class Algorithm
    {
        /// <summary>
        /// Shop points in the order they are visited; filled by GetOrderList and kept across calls.
        /// </summary>
        private List<int> orderList = new List<int>();

        /// <summary>
        /// Shops still to visit. GetOrderList removes one per call, so fillRemainList must fill
        /// this first.
        /// </summary>
        private List<int> remain = new List<int>();

        /// <summary>
        /// Shop records in the same order as orderList, so index i of both describes the same stop.
        /// </summary>
        private List<Data.shopsInfo> orderWeights = new List<Data.shopsInfo>();

        /// <summary>
        /// Заполнение списка необходимого для посещения.
        /// </summary>
        public void fillRemainList()
        {
            // Appends without clearing, so a second call adds every shop again.
            for (int i = 0; i < Data.Shops.Count; i++)
            {
                this.remain.Add(Data.Shops[i]);
            }
        }

        /// <summary>
        /// Получение кратчайших путей из матрицы смежности.
        /// </summary>
        /// <param name="connectivityMatrix">Матрица смежности.</param>
        /// <returns>Возвращает матрицу кратчайших путей.</returns>
        /// <exception cref="System.Exception">Исключение для обработки ошибок.</exception>
        public float[,] GetShortPaths(float[,] connectivityMatrix)
        {
            // The matrix is taken as square and its side is recovered from the cell count; 400
            // cells give 20.
            int size = (int)Math.Sqrt(connectivityMatrix.Length);
            float[,] paths = new float[size, size];
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    paths[y, x] = Data.ConnectivityMatrix[y, x];
                    // A zero cell means no direct street between the crossroads. Infinity keeps it
                    // from winning any Math.Min below.
                    if (paths[y, x] == 0)
                    {
                        paths[y, x] = float.PositiveInfinity;
                    }
                }
            }

            // Floyd–Warshall. The intermediate point i must be the outermost loop, or paths
            // through several points are missed. Example: x to i is 3 and i to y is 4, so a direct
            // 10 becomes 7.
            for (int i = 0; i < size; i++)
            {
                for (int x = 0; x < size; x++)
                {
                    for (int y = 0; y < size; y++)
                    {
                        // Diagonal cells hold -1: they are neither changed nor taken as a leg.
                        if (paths[x, y] >= 0 && paths[x, i] >= 0 && paths[i, y] >= 0)
                        {
                            paths[x, y] = Math.Min(paths[x, y], paths[x, i] + paths[i, y]);
                        }
                    }
                }
            }

            return paths;
        }

        /// <summary>
        /// Составление списка порядка точек для посещения по кратчайшему пути.
        /// </summary>
        /// <param name="lastShop">Последняя посещенная точка.</param>
        /// <returns>Возвращает список порядка точек для посещения по кратчайшему пути.</returns>
        public List<int> GetOrderList(int lastShop)
        {
            // If no shop is closer than infinity, point 0 and index 0 are taken.
            int nearestShop = 0, index = 0;
            float shortestPath = float.PositiveInfinity;
            for (int i = 0; i < this.remain.Count; i++)
            {
                if (Data.paths[lastShop, this.remain[i]] < shortestPath && this.remain[i] != lastShop)
                {
                    shortestPath = Data.paths[lastShop, this.remain[i]];
                    nearestShop = this.remain[i];
                    index = i;
                }
            }

            lastShop = nearestShop;

            // Throws ArgumentOutOfRangeException if remain is empty when called. Each call removes
            // one entry, so the recursion ends once remain is used up.
            this.remain.RemoveAt(index);

            this.orderList.Add(lastShop);
            // Keeps the chosen shop's record aligned with orderList so MakeShedule can pair
            // order[i] with shopsInfoList[i].
            this.orderWeights.Add(Data.shopsInfoList.Find(shop => shop.ShopId == lastShop));
            if (remain.Count != 0)
            {
                this.GetOrderList(lastShop);
            }

            // Runs on every return of the recursion and stores the same list each time.
            Data.shopsInfoList = this.orderWeights;

            return this.orderList;
        }

        /// <summary>
        /// Формирование графика выполнения доставки товаров.
        /// </summary>
        /// <param name="order">Порядок посещения точек.</param>
        /// <param name="prevShop">Предыдущая точка.</param>
        public void MakeShedule(List<int> order, int prevShop = -1)
        {
            int start = 0, finish = 0; // Начальное и конечное время.
            float length = 0; // Общая длина пути.
            string start_point = null, finish_point = null; // Начальная и конечная точка. 

            Data.pathList.Clear(); // Обнуление данных о точках посещения до составления графика.
            float timeStamp = Data.startTime; // Начальное время.
            float extraWeight = 0; // Вес, который остался в машине после выгрузки и едет в следующий магазин.

            Data.pathList.Clear();

            for (int i = 0; i < order.Count; i++)
            {
                float weightLeft = Data.shopsInfoList[i].ShopWeight; // Вес товаров для магазина.
                do
                {
                    // Load for this trip: the capacity left over from the previous shop if any,
                    // otherwise a full Data.weightRestriction.
                    float tripWeight = (extraWeight != 0) ? extraWeight : Data.weightRestriction;

                    // Leftover load means the truck comes straight from the previous shop, not
                    // from the warehouse. extraWeight is 0 at i == 0, so order[i - 1] exists here.
                    if (extraWeight > 0)
                    {
                        start = (int)timeStamp;
                        // Travel time in minutes is metres / (km/h) * 60 / 1000; 1250 / 40 * 60 /
                        // 1000 = 1.875. timeStamp keeps the fraction, while start and finish are
                        // truncated to 1.
                        timeStamp += Data.paths[order[i - 1], order[i]] / Data.speed * 60 / 1000;
                        length = Data.paths[order[i - 1], order[i]];
                        finish = (int)timeStamp;
                        for (int y = 0; y < Data.Shops.Count; y++)
                        {
                            int temp = Data.Shops[y];
                            if (temp == order[i])
                            {
                                finish_point = "Магазин на пересечении улиц: " + Data.nodesList[temp].StreetArray[0] + " и " + Data.nodesList[temp].StreetArray[1];
                            }
                            if (temp == order[i - 1])
                            {
                                start_point = "Магазин на пересечении улиц: " + Data.nodesList[temp].StreetArray[0] + " и " + Data.nodesList[temp].StreetArray[1];
                            }
                        }

                        Data.pathList.Add(new Data.pathDescriptionStruct(start, finish, start_point, finish_point, length));

                        // The leftover did not cover this shop. All of it is unloaded and the
                        // truck returns to the warehouse for the rest.
                        if (weightLeft - extraWeight > 0)
                        {
                            weightLeft -= extraWeight;

                            start = (int)timeStamp;
                            for (int y = 0; y < Data.Shops.Count; y++)
                            {
                                int temp = Data.Shops[y];
                                if (temp == order[i])
                                {
                                    start_point = "Магазин на пересечении улиц: " + Data.nodesList[temp].StreetArray[0] + " и " + Data.nodesList[temp].StreetArray[1];
                                    break;
                                }
                            }

                            finish_point = "Склад";
                            length = Data.paths[Data.warehouse, order[i]];

                            timeStamp += Data.paths[Data.warehouse, order[i]] / Data.speed * 60 / 1000; // минуты
                            finish = (int)timeStamp;

                            extraWeight = 0;

                            Data.pathList.Add(new Data.pathDescriptionStruct(start, finish, start_point, finish_point, length));
                        }
                        else
                        {
                            // The leftover covered the shop, and what remains is carried on to the
                            // next shop.
                            extraWeight -= weightLeft;
                            weightLeft = 0;
                        }
                    }
                    else
                    {
                        timeStamp += Data.loadTime; // время для выгрузки товаров минус конец доставки
                        // на момент остановки в магазине время уже прошло
                        start = (int)timeStamp;
                        timeStamp += Data.paths[Data.warehouse, order[i]] / Data.speed * 60 / 1000; // минуты, время доставки
                        finish = (int)timeStamp;
                        start_point = "Склад";

                        length = Data.paths[Data.warehouse, order[i]];
                        for (int y = 0; y < Data.Shops.Count; y++)
                        {
                            int temp = Data.Shops[y];
                            if (temp == order[i])
                            {
                                finish_point = ("Магазин на пересечении улиц: " + Data.nodesList[temp].StreetArray[0]) + (" и " + Data.nodesList[temp].StreetArray[1]);
                                break;
                            }
                        }

                        // Example with capacity 500: a shop needing 700 gets 500 now and 200 on
                        // the next pass. A shop needing 200 leaves 300 in extraWeight.
                        if (weightLeft - tripWeight > 0)
                        {
                            weightLeft -= tripWeight;
                            extraWeight = 0;
                        }
                        else
                        {
                            extraWeight = tripWeight - weightLeft;
                            weightLeft = 0; // время и вес на складе заканчивается
                        }

                        Data.pathList.Add(new Data.pathDescriptionStruct(start, finish, start_point, finish_point, length));

                        timeStamp += Data.loadTime; // разгрузка в магазине
                        // With load still on board the truck skips the return and goes on to the
                        // next shop. An exact match leaves 0 and the truck returns.
                        if (extraWeight <= 0)
                        {
                            start = (int)timeStamp;
                            length = Data.paths[order[i], Data.warehouse];
                            timeStamp += Data.paths[order[i], Data.warehouse] / Data.speed * 60 / 1000; // минуты, время доставки
                            finish = (int)timeStamp;

                            finish_point = "Склад";
                            for (int y = 0; y < Data.Shops.Count; y++)
                            {
                                int temp = Data.Shops[y];
                                if (temp == order[i])
                                {
                                    start_point = "Магазин на пересечении улиц: " + Data.nodesList[temp].StreetArray[0] + " и " + Data.nodesList[temp].StreetArray[1];
                                    break;
                                }
                            }

                            Data.pathList.Add(new Data.pathDescriptionStruct(start, finish, start_point, finish_point, length));
                        }
                    }
                }
                while (weightLeft > 0);

                // Checked after all trips for this shop, including the return. The first shop has
                // no earlier one to swap with, so a miss there ends the search.
                if (timeStamp > Data.shopsInfoList[i].ShopTime && i == 0)
                {
                    MessageBox.Show("Нет решения (в один из магазинов никак не успеть)", "Неудача");
                    return;
                }
                else
                {
                    if (timeStamp > Data.shopsInfoList[i].ShopTime)
                    {
                        // A late shop is swapped with the previous one in both order and
                        // shopsInfoList, and the schedule is rebuilt from the start. prevShop
                        // marks the moved shop, so a second miss at the same place stops the
                        // retries.
                        if (order[i] != prevShop)
                        {
                            int temp = order[i];
                            order[i] = order[i - 1];
                            order[i - 1] = temp;

                            Data.shopsInfo shopsChange = Data.shopsInfoList[i];
                            Data.shopsInfoList[i] = Data.shopsInfoList[i - 1];
                            Data.shopsInfoList[i - 1] = shopsChange;

                            prevShop = order[i];

                            this.MakeShedule(order, prevShop);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("Нет решения (невозможно составить график)", "Неудача");

                            // Leaves no partial schedule behind after a failure.
                            Data.pathList.Clear();
                            return;
                        }
                    }
                }
            }
            return;
        }
    }
}
