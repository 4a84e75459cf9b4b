using System;
using System.Collections.Generic;


namespace СityDelivery
{
  /// <summary>
  /// Контейнер структур и класса для построения таблиц и выборок. Посредник (прокладка) между считыванием XML и построением таблиц, а так же для вывода на форму
  /// </summary>
  public static class Data
  {
    public static int warehouse;
    public static float loadTime = 30;
    public static float startTime = 450;
    public static bool parametersFlag = false;
    /// <summary>
    /// Both matrices stay null until they are built.
    /// </summary>
    public static float[,] ConnectivityMatrix;
    public static float[,] paths;
    public static int speed;
    public static float weightRestriction;
    /// <summary>
    /// Starts out null, unlike the lists below, and must be assigned before use.
    /// </summary>
    public static List<int> Shops;
    public static List<NodesStruct> nodesList = new List<NodesStruct>();
    public static List<pathDescriptionStruct> pathList = new List<pathDescriptionStruct>();
    public static List<shopsInfo> shopsInfoList = new List<shopsInfo>();
    /// <summary>
    /// Структура для хранения узлов с их свойствами : id, latitude, longitude, streetArray для работы с таблицой nodesList
    /// </summary>
    public struct NodesStruct
    {
      private double nodeId;
      private double nodeLat;
      private double nodeLon;
      private String[] streetArray;

      /// <summary>
      /// конструктор структуры
      /// </summary>
      /// <param name="nodeId">id узла</param>
      /// <param name="nodeLat">latitude узла</param>
      /// <param name="nodeLon">longitude узла</param>
      /// <param name="streetArray">улицы, к которым пренадлежит узел</param>
      public NodesStruct(double nodeId, double nodeLat, double nodeLon, String streetArray)
      {
        // Several streets come in one string separated by '%'. A string without '%' gives a
        // one-element array, and an empty string gives an array holding one empty string. A null
        // string throws here.
        this.nodeId = nodeId;
        this.nodeLat = nodeLat;
        this.nodeLon = nodeLon;
        this.streetArray = streetArray.Split('%');
      }

      /// <summary>
      /// Возвращает список улиц, к которым относится узел
      /// </summary>
      public String[] StreetArray
      {
        get
        {
          // The stored array itself is returned, so changing its elements also changes this node's
          // street list.
          return this.streetArray;
        }
      }
      /// <summary>
      /// Возвращает широту узла
      /// </summary>
      public double NodeLat
      {
        get
        {
          return this.nodeLat;
        }
      }
      /// <summary>
      /// Возвращает долготу узла
      /// </summary>
      public double NodeLon
      {
        get
        {
          return this.nodeLon;
        }
      }
      /// <summary>
      /// Возвращает идентификатор узла
      /// </summary>
      public double NodeId
      {
        get
        {
          return this.nodeId;
        }
      }
    }
    /// <summary>
    /// Проверяет, есть ли узел с данным идентификатором в таблице узлов
    /// </summary>
    public static bool checkIfRepeat(double nodeId)
    {
      // Linear scan over all nodes, and it returns false when the list is empty. Ids are compared
      // with exact double equality.
      foreach (NodesStruct node in Data.nodesList)
      {
        if (node.NodeId == nodeId)
          return true;
      }
      return false;
    }
    /// <summary>
    /// Структура для хранения информации о станции метро, а именно : ид, время, дистанция
    /// </summary>
    public struct pathDescriptionStruct
    {
      private int timeFrom;
      private int timeTo;
      private String placeFrom;
      private String placeTo;
      private float distance;

      /// <summary>
      /// конструктор структуры
      /// </summary>
      /// <param name="timeFrom">время на выходе из метро</param>
      /// <param name="timeTo">время на входе в метро</param>
      /// <param name="placeFrom">ид узла, чтобы выйти из метро</param>
      /// <param name="placeTo">ид узла, чтобы зайти из метро </param>
      /// <param name="distance">длина условного ребра </param>
      public pathDescriptionStruct(int timeFrom, int timeTo, String placeFrom, String placeTo, float distance)
      {
        this.timeFrom = timeFrom;
        this.timeTo = timeTo;
        this.placeFrom = placeFrom;
        this.placeTo = placeTo;
        this.distance = distance;
      }

      /// <summary>
      /// Время на выходе из метро
      /// </summary>
      public int TimeFrom
      {
        get
        {
          return this.timeFrom;
        }
      }
      /// <summary>
      /// Время на входе в метро
      /// </summary>
      public int TimeTo
      {
        get
        {
          return this.timeTo;
        }
      }
      /// <summary>
      /// ид узла, чтобы выйти из метро
      /// </summary>
      public String PlaceFrom
      {
        get
        {
          return this.placeFrom;
        }
      }
      /// <summary>
      /// ид узла, чтобы зайти из метро 
      /// </summary>
      public String PlaceTo
      {
        get
        {
          return this.placeTo;
        }
      }

      /// <summary>
      /// длина условного ребра 
      /// </summary>
      public float Distance
      {
        get
        {
          return this.distance;
        }
      }

    }
    /// <summary>
    /// Рассчет весов между заданными координатами, в нашем конкретном случае вес - растояние в метрах.
    /// </summary>
    /// <param name="lat1">Широта(latitude) начального узла  </param>
    /// <param name="lon1">Долгота(longitude) начального узла  </param>
    /// <param name="lat2">Широта(latitude) конечного узла  </param>
    /// <param name="lon2">Долгота(longitude) конечного узла </param>
    public static int CalculateWeights(double lat1, double lon1, double lat2, double lon2)
    {
      double x1, x2, y1, y2, z1, z2;
      // Degrees-to-radians factor. Both coordinates are taken in degrees.
      const double degreesToRadians = 0.0174532925;
      // Equatorial Earth radius in metres, so the result is in metres. For example, one degree of
      // longitude along the equator gives 6378137 * 0.0174532925, about 111319.
      const double earthRadius = 6378137;
      // Each point becomes a unit vector on the sphere. The dot product of the two vectors is the
      // cosine of the central angle between them.
      x1 = Math.Cos(degreesToRadians * lat1) * Math.Cos(degreesToRadians * lon1);
      x2 = Math.Cos(degreesToRadians * lat2) * Math.Cos(degreesToRadians * lon2);
      y1 = Math.Cos(degreesToRadians * lat1) * Math.Sin(degreesToRadians * lon1);
      y2 = Math.Cos(degreesToRadians * lat2) * Math.Sin(degreesToRadians * lon2);
      z1 = Math.Sin(degreesToRadians * lat1);
      z2 = Math.Sin(degreesToRadians * lat2);
      // Rounding can push the dot product slightly past 1 for identical or very close points, and
      // Math.Acos then returns NaN. The clamp keeps the result at 0 instead, so Convert.ToInt32
      // does not throw on NaN.
      double cosAngle = Math.Max(-1.0, Math.Min(1.0, x1 * x2 + y1 * y2 + z1 * z2));
      // Convert.ToInt32 rounds to the nearest whole metre, with ties going to the even value. Two
      // identical points return 0.
      return Convert.ToInt32(earthRadius * Math.Acos(cosAngle));
    }


    /// <summary>
    /// Структура для хранения информации о сетевых объектах-магазинах, а именно : id(в общей нумерации таблицы узлов), вес, который он весит и время, которое требуется курьеру, чтобы залезть в магазин
    /// </summary>
    public struct shopsInfo
    {
      private int shopId;
      private float shopWeight;
      private float shopTime;

      /// <summary>
      /// конструктор структуры
      /// </summary>
      /// <param name="shopId">ид магазна в таблице узлов</param>
      /// <param name="shopWeight">вес, который он весит</param>
      /// <param name="shopTime">время, которое занимает посещение данного магазина </param>
      public shopsInfo(int shopId, float shopWeight, float shopTime)
      {
        this.shopId = shopId;
        this.shopWeight = shopWeight;
        this.shopTime = shopTime;
      }

      /// <summary>
      /// Ид магазина
      /// </summary>
      public int ShopId
      {
        get
        {
          return this.shopId;
        }
      }

      /// <summary>
      /// Вес магазина
      /// </summary>
      public float ShopWeight
      {
        get
        {
          return this.shopWeight;
        }
      }

      /// <summary>
      /// Время, которое занимает посещение магазина 
      /// </summary>
      public float ShopTime
      {
        get
        {
          return this.shopTime;
        }
      }

    }
  }
}
