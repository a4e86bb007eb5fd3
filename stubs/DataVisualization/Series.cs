// Stand-in for the chart control of System.Windows.Forms.DataVisualization, written for running the program under Mono.
// Series, DataPoint and DataPointCollection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A series of data points, drawn in the chart area named by ChartArea (the first area when empty).</summary>
    public class Series : ChartNamedElement
    {
        private string _chartArea = "";
        private SeriesChartType _chartType = SeriesChartType.Column;
        private Color _color = Color.Empty;
        private string _legend = "";
        private bool _isVisibleInLegend = true;
        private Color _markerBorderColor = Color.Empty;
        private int _markerBorderWidth = 1;
        private Color _markerColor = Color.Empty;
        private int _markerSize = 5;
        private MarkerStyle _markerStyle = MarkerStyle.None;
        private int _markerStep = 1;
        private ChartValueType _xValueType = ChartValueType.Auto;
        private ChartValueType _yValueType = ChartValueType.Auto;
        private string _xValueMember = "";
        private string _yValueMembers = "";

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public string ChartArea { get => _chartArea; set => Set(ref _chartArea, value ?? ""); }
        public SeriesChartType ChartType { get => _chartType; set => Set(ref _chartType, value); }
        public Color Color { get => _color; set => Set(ref _color, value); }
        public string Legend { get => _legend; set => Set(ref _legend, value ?? ""); }
        public bool IsVisibleInLegend { get => _isVisibleInLegend; set => Set(ref _isVisibleInLegend, value); }
        public Color MarkerBorderColor { get => _markerBorderColor; set => Set(ref _markerBorderColor, value); }
        public int MarkerBorderWidth { get => _markerBorderWidth; set => Set(ref _markerBorderWidth, value); }
        public Color MarkerColor { get => _markerColor; set => Set(ref _markerColor, value); }
        public int MarkerSize { get => _markerSize; set => Set(ref _markerSize, value); }
        public MarkerStyle MarkerStyle { get => _markerStyle; set => Set(ref _markerStyle, value); }

        /// <summary>A marker is drawn on every MarkerStep-th point.</summary>
        public int MarkerStep
        {
            get => _markerStep;
            set
            {
                if (value <= 0) throw new ArgumentOutOfRangeException(nameof(value), "MarkerStep must be greater than zero.");
                Set(ref _markerStep, value);
            }
        }

        public ChartValueType XValueType { get => _xValueType; set => Set(ref _xValueType, value); }
        public ChartValueType YValueType { get => _yValueType; set => Set(ref _yValueType, value); }

        /// <summary>Column or property of the chart's DataSource that Chart.DataBind reads the X values from.</summary>
        public string XValueMember { get => _xValueMember; set => Set(ref _xValueMember, value ?? ""); }

        /// <summary>Comma-separated columns or properties that Chart.DataBind reads the Y values from.</summary>
        public string YValueMembers { get => _yValueMembers; set => Set(ref _yValueMembers, value ?? ""); }

        public DataPointCollection Points { get; }
    }

    /// <summary>One data point: an X value (an OLE Automation date for DateTime values) and its Y values.</summary>
    public class DataPoint : ChartElement
    {
        private double _xValue;
        private double[] _yValues;

        public DataPoint()
        {
            _yValues = new double[] { 0 };
        }

        public DataPoint(double xValue, double yValue)
        {
            _xValue = xValue;
            _yValues = new double[] { yValue };
        }

        internal DataPoint(double xValue, double[] yValues)
        {
            _xValue = xValue;
            _yValues = yValues;
        }

        public double XValue { get => _xValue; set => Set(ref _xValue, value); }

        public double[] YValues
        {
            get => _yValues;
            set { _yValues = value ?? new double[] { 0 }; Changed(); }
        }
    }

    /// <summary>The points of a series.</summary>
    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series)
        {
            ParentElement = series;
        }

        private Series Series => (Series)ParentElement;

        /// <summary>Adds a point and returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>Adds a point; a DateTime X value is stored as an OLE Automation date. Returns its index.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            bool isDate;
            double x = ToDouble(xValue, out isDate);
            if (isDate && Series.XValueType == ChartValueType.Auto) Series.XValueType = ChartValueType.DateTime;
            Add(new DataPoint(x, YArray(yValue)));
            return Count - 1;
        }

        /// <summary>Adds a point with only a Y value; its X value is its position (1, 2, 3, ...). Returns its index.</summary>
        public int AddY(double yValue)
        {
            Add(new DataPoint(Count + 1, yValue));
            return Count - 1;
        }

        /// <summary>Adds a point with only Y values; its X value is its position (1, 2, 3, ...). Returns its index.</summary>
        public int AddY(params object[] yValue)
        {
            Add(new DataPoint(Count + 1, YArray(yValue)));
            return Count - 1;
        }

        /// <summary>Replaces all points at once (used by Chart.DataBind), repainting once.</summary>
        internal void ReplaceAll(List<DataPoint> points)
        {
            Items.Clear();
            foreach (DataPoint p in points)
            {
                Adopt(p);
                Items.Add(p);
            }
            Changed();
        }

        private static double[] YArray(object[] yValue)
        {
            if (yValue == null || yValue.Length == 0) throw new ArgumentOutOfRangeException(nameof(yValue), "At least one Y value is needed.");
            var ys = new double[yValue.Length];
            for (int i = 0; i < ys.Length; i++) ys[i] = ToDouble(yValue[i], out _);
            return ys;
        }

        /// <summary>Converts a bound or added value to a double: DateTime to an OLE Automation date, null or DBNull to NaN.</summary>
        internal static double ToDouble(object value, out bool isDate)
        {
            isDate = false;
            if (value == null || value is DBNull) return double.NaN;
            if (value is DateTime dt)
            {
                isDate = true;
                return dt.ToOADate();
            }
            if (value is DateTimeOffset dto)
            {
                isDate = true;
                return dto.DateTime.ToOADate();
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
