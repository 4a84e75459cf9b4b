/*
 * Turns an OpenStreetMap-style XML document into a road graph and a delivery setup.
 * StartFileScanning must run first: it keeps the nodes that lie on two or more named ways as
 * crossroads in nodesListTemp, which it also publishes as Data.nodesList. CreateMatrix and
 * getInfoFromFile both use positions in that list, so a crossroad's list index is also its matrix
 * row and column and the value stored in Data.warehouse and Data.Shops. The matrix feeds
 * Algorithm.GetShortPaths, and the indices feed the route and schedule.
 */
namespace СityDelivery
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Класс для обработки XML файла.
    /// </summary>
    class XMLFileProcessing
    {
        /// <summary>
        /// Counts every node found on two or more streets, including those checkIfRepeat keeps out
        /// of nodesListTemp, so it can be larger than the matrix size.
        /// </summary>
        private int crossroadsAmount;
        private List<string> cityStreets = new List<string>();

        /// <summary>
        /// Parallel to cityStreets: the entry at the same index holds that street's crossroad ids,
        /// e.g. a street met at nodes 5 and then 9 gets "[5][9]".
        /// </summary>
        private List<string> streetPoints = new List<string>();

        /// <summary>
        /// Only crossroads that were added, in scan order; its indices define the graph's vertex
        /// numbering.
        /// </summary>
        private List<Data.NodesStruct> nodesListTemp = new List<Data.NodesStruct>();

        /// <summary>
        /// Обработка открытого XML-файла.
        /// </summary>
        /// <param name="XMLFile">XML-файл.</param>
        public void StartFileScanning(XmlDocument XMLFile)
        {
            if (XMLFile == null)
            {
                throw new SystemException();
            }

            // Each name tag's parent way is later searched for an nd reference to the current
            // node, which ties nodes to street names.
            XmlNodeList nodes = XMLFile.SelectNodes("osm/node");
            XmlNodeList streets = XMLFile.SelectNodes("osm/way/tag[@k='name']");
            List<string> ways = new List<string>();

            this.crossroadsAmount = 0;
            this.nodesListTemp.Clear();
            this.cityStreets.Clear();
            this.streetPoints.Clear();

            // Assigns the list object before the scan, so Data.checkIfRepeat looks only at this
            // map's crossroads and Data.nodesList also sees later additions.
            Data.nodesList = this.nodesListTemp;

            foreach (XmlNode node in nodes)
            {
                string nodeId = node.Attributes[0].Value;

                // Nodes whose id is zero or below are skipped and never become crossroads.
                if (Convert.ToDouble(nodeId) <= 0)
                {
                    continue;
                }

                double nodeLat;
                double nodeLon;
                // Coordinates are read by attribute position, not name; an action="modify"
                // attribute in second place shifts lat and lon one slot to the right.
                if (node.Attributes[1].Value.Equals("modify"))
                {
                    nodeLat = double.Parse(node.Attributes[8].Value, CultureInfo.GetCultureInfo("en-US"));
                    nodeLon = double.Parse(node.Attributes[9].Value, CultureInfo.GetCultureInfo("en-US"));
                }
                else
                {
                    // Lat (широта) == y, 7-номер атрибут
                    // Lon (долгота) == x, 8-номер атрибут
                    nodeLat = double.Parse(node.Attributes[7].Value, CultureInfo.GetCultureInfo("en-US"));
                    nodeLon = double.Parse(node.Attributes[8].Value, CultureInfo.GetCultureInfo("en-US"));
                }

                // Поиск улиц
                foreach (XmlNode singleStreet in streets)
                {
                    XmlNode parentNode = singleStreet.ParentNode;
                    // Builds an XPath query from the id text, so the match is on the literal id
                    // string.
                    string searchRequest = "nd[@ref='" + nodeId + "']";
                    if (parentNode.SelectSingleNode(searchRequest) != null)
                    {
                        string streetName = singleStreet.Attributes[1].Value;
                        // A way may carry a name already collected from another way, so duplicates
                        // are kept out; a node on two ways with the same name does not count as a
                        // crossroad.
                        if (!ways.Contains(streetName))
                        {
                            ways.Add(streetName);
                        }
                    }
                }

                // Two or more distinct street names mark the node as a crossroad.
                if (ways.Count() >= 2)
                {
                    if (!Data.checkIfRepeat(Convert.ToDouble(nodeId)))
                    {
                        string streetNames = ways[0];
                        for (int i = 1; i < ways.Count; i++)
                        {
                            streetNames += "%" + ways[i];
                        }

                        // Names are stored as one "%"-separated string, e.g. "A%B".
                        this.nodesListTemp.Add(new Data.NodesStruct(Convert.ToDouble(nodeId), nodeLat, nodeLon, streetNames));
                    }

                    this.crossroadsAmount++;

                    foreach (string street in ways)
                    {
                        if (!this.cityStreets.Contains(street))
                        {
                            this.cityStreets.Add(street);
                            this.streetPoints.Add("[" + nodeId + "]");
                        }
                        else
                        {
                            this.streetPoints[this.cityStreets.IndexOf(street)] += "[" + nodeId + "]";
                        }
                    }
                }

                // ways is reused for the next node, so it has to be emptied here.
                ways.Clear();
            }
        }

        /// <summary>
        /// Получение количества точек перекрестков.
        /// </summary>
        /// <returns>Количество точек перекрестков.</returns>
        public int GetVerticesAmount()
        {
            return this.crossroadsAmount;
        }

        /// <summary>
        /// Создание матрицы длин на основе точек перекрестков.
        /// </summary>
        /// <returns>Матрица длин точек.</returns>
        /// <exception cref="System.Exception">Исключение для обработки ошибок.</exception>
        public float[,] CreateMatrix()
        {
            int len = this.nodesListTemp.Count();
            float[,] connectivityMatrix = new float[len, len];
            for (int x = 0; x < this.nodesListTemp.Count; x++)
            {
                for (int y = 0; y < this.nodesListTemp.Count; y++)
                {
                    if (x != y)
                    {
                        // Any two crossroads sharing a street name get an edge, not just
                        // neighbouring ones; the weight comes from their coordinates.
                        if (this.findMatchingStreets(this.nodesListTemp[x], this.nodesListTemp[y]))
                        {
                            connectivityMatrix[x, y] = Data.CalculateWeights(this.nodesListTemp[x].NodeLat, this.nodesListTemp[x].NodeLon, this.nodesListTemp[y].NodeLat, this.nodesListTemp[y].NodeLon);
                        }
                        else
                        {
                            // 0 means no direct edge; GetShortPaths turns it into infinity.
                            connectivityMatrix[x, y] = 0;
                        }
                    }
                    else if (x == y)
                    {
                        // The diagonal holds -1, which the shortest-path loop skips.
                        connectivityMatrix[x, y] = -1;
                    }
                }
            }

            return connectivityMatrix;
        }

        /// <summary>
        /// Поиск данных о перекрестках на одной улице.
        /// </summary>
        /// <param name="crossroad1">Данные о перекрестке 1.</param>
        /// <param name="crossroad2">Данные о перекрестке 2.</param>
        /// <returns>Возвращается true если улицы найдены и равны, false в ином случае.</returns>
        public bool findMatchingStreets(Data.NodesStruct crossroad1, Data.NodesStruct crossroad2)
        {
            foreach (string street1 in crossroad1.StreetArray)
            {
                foreach (string street2 in crossroad2.StreetArray)
                {
                    // Exact, case-sensitive comparison; the first shared name returns true.
                    if (street1.Equals(street2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Получение информации о складе и магазинах из файла.
        /// </summary>
        /// <param name="XMLFile">Открытый XML-файл.</param>
        /// <exception cref="System.Exception">Исключение для обработки ошибок.</exception>
        public void getInfoFromFile(XmlDocument XMLFile)
        {
            if (XMLFile == null)
            {
                throw new SystemException();
            }

            // Needs StartFileScanning to have filled nodesListTemp, because tagged nodes are
            // mapped to crossroad indices.
            XmlNodeList nodesUsages = XMLFile.SelectNodes("osm/node/tag[@k='usage']");

            List<int> Shops = new List<int>();
            foreach (XmlNode nodeUsage in nodesUsages)
            {
                XmlNode parentNode = nodeUsage.ParentNode;

                // Первый атрибут в теге usage == k, второй == v :
                // k="usage", v="<ANYSTRING>"
                string usageValue = nodeUsage.Attributes[1].Value;

                if (usageValue.Equals("main"))
                {
                    for (int i = 0; i < this.nodesListTemp.Count; i++)
                    {
                        // A tagged node that is not a crossroad matches nothing, so it is neither
                        // the warehouse nor a shop.
                        if (Convert.ToDouble(parentNode.Attributes[0].Value) == this.nodesListTemp[i].NodeId)
                        {
                            // If several nodes are tagged "main", the last match in document order
                            // wins.
                            Data.warehouse = i;
                        }
                    }
                }

                if (usageValue.Equals("branch"))
                {
                    for (int i = 0; i < this.nodesListTemp.Count; i++)
                    {
                        if (Convert.ToDouble(parentNode.Attributes[0].Value) == this.nodesListTemp[i].NodeId)
                        {
                            Shops.Add(i);
                        }
                    }
                }
            }

            // Replaces Data.Shops with a new list instead of adding to the old one.
            Data.Shops = Shops;
        }
    }
}
