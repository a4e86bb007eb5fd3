// Stand-in for the chart control of System.Windows.Forms.DataVisualization, written for running the program under Mono.
// ChartArea and the objects it holds: Axis, Grid, TickMark, LabelStyle, Cursor and StripLine.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A plotting area with its X, Y and secondary Y axes.</summary>
    public class ChartArea : ChartNamedElement
    {
        private Color _backColor = Color.Empty;
        private Color _backSecondaryColor = Color.Empty;
        private Color _borderColor = Color.Black;
        private Color _shadowColor = Color.FromArgb(128, 0, 0, 0);

        public ChartArea()
        {
            AxisX = new Axis(this, AxisKind.X);
            AxisY = new Axis(this, AxisKind.Y);
            AxisY2 = new Axis(this, AxisKind.Y2);
            CursorX = new Cursor { Parent = this };
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; }

        /// <summary>Fill of the plot rectangle; Empty leaves the chart's background.</summary>
        public Color BackColor { get => _backColor; set => Set(ref _backColor, value); }
        public Color BackSecondaryColor { get => _backSecondaryColor; set => Set(ref _backSecondaryColor, value); }
        public Color BorderColor { get => _borderColor; set => Set(ref _borderColor, value); }
        public Color ShadowColor { get => _shadowColor; set => Set(ref _shadowColor, value); }

        /// <summary>Inner plot rectangle (client pixels) of the last layout.</summary>
        internal RectangleF PlotRect;

        /// <summary>Rectangle of the whole area (plot, labels and titles) of the last layout.</summary>
        internal RectangleF AreaRect;
    }

    internal enum AxisKind { X, Y, Y2 }

    /// <summary>An axis: its range, interval, labels, grid and strip lines, and the conversion between its values and
    /// client pixels over the plot rectangle.</summary>
    public class Axis : ChartElement
    {
        internal readonly AxisKind Kind;

        private double _minimum = double.NaN;
        private double _maximum = double.NaN;
        internal bool AutoMinimum = true;
        internal bool AutoMaximum = true;
        private double _interval;
        private double _intervalOffset;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;
        private IntervalAutoMode _intervalAutoMode = IntervalAutoMode.FixedCount;
        private bool _isStartedFromZero = true;
        private AxisEnabled _enabled = AxisEnabled.Auto;
        private string _title = "";
        private Font _titleFont = new Font("Microsoft Sans Serif", 8F);
        private Color _titleForeColor = Color.Black;
        private Color _lineColor = Color.Black;
        private bool _isLabelAutoFit = true;
        private int _labelAutoFitMaxFontSize = 10;
        private int _labelAutoFitMinFontSize = 6;
        private LabelAutoFitStyles _labelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;

        internal Axis(ChartArea area, AxisKind kind)
        {
            Parent = area;
            Kind = kind;
            LabelStyle = new LabelStyle { Parent = this };
            MajorGrid = new Grid(true) { Parent = this };
            MinorGrid = new Grid(false) { Parent = this };
            MajorTickMark = new TickMark { Parent = this };
            StripLines = new StripLinesCollection { ParentElement = this };
        }

        internal ChartArea Area => (ChartArea)Parent;

        /// <summary>Lowest value shown. NaN (the default) means automatic: the range is computed from the data when
        /// the chart is laid out, and from then on this returns the computed value.</summary>
        public double Minimum
        {
            get => _minimum;
            set { AutoMinimum = double.IsNaN(value); Set(ref _minimum, value); }
        }

        /// <summary>Highest value shown. NaN (the default) means automatic, as for Minimum.</summary>
        public double Maximum
        {
            get => _maximum;
            set { AutoMaximum = double.IsNaN(value); Set(ref _maximum, value); }
        }

        /// <summary>Distance between labels in units of IntervalType (axis units for Auto/Number); 0 means automatic.</summary>
        public double Interval { get => _interval; set => Set(ref _interval, value); }

        /// <summary>Labels start at Minimum + IntervalOffset (DateTime axes: at whole multiples of the interval, shifted by it).</summary>
        public double IntervalOffset { get => _intervalOffset; set => Set(ref _intervalOffset, value); }

        public DateTimeIntervalType IntervalType { get => _intervalType; set => Set(ref _intervalType, value); }
        public IntervalAutoMode IntervalAutoMode { get => _intervalAutoMode; set => Set(ref _intervalAutoMode, value); }

        /// <summary>An automatic range of a Y axis includes zero.</summary>
        public bool IsStartedFromZero { get => _isStartedFromZero; set => Set(ref _isStartedFromZero, value); }

        public AxisEnabled Enabled { get => _enabled; set => Set(ref _enabled, value); }
        public string Title { get => _title; set => Set(ref _title, value ?? ""); }
        public Font TitleFont { get => _titleFont; set => Set(ref _titleFont, value); }
        public Color TitleForeColor { get => _titleForeColor; set => Set(ref _titleForeColor, value); }
        public Color LineColor { get => _lineColor; set => Set(ref _lineColor, value); }
        public bool IsLabelAutoFit { get => _isLabelAutoFit; set => Set(ref _isLabelAutoFit, value); }
        public int LabelAutoFitMaxFontSize { get => _labelAutoFitMaxFontSize; set => Set(ref _labelAutoFitMaxFontSize, value); }
        public int LabelAutoFitMinFontSize { get => _labelAutoFitMinFontSize; set => Set(ref _labelAutoFitMinFontSize, value); }
        public LabelAutoFitStyles LabelAutoFitStyle { get => _labelAutoFitStyle; set => Set(ref _labelAutoFitStyle, value); }

        public LabelStyle LabelStyle { get; }
        public Grid MajorGrid { get; }
        public Grid MinorGrid { get; }
        public TickMark MajorTickMark { get; }
        public StripLinesCollection StripLines { get; }

        /// <summary>Converts an axis value to a client pixel coordinate (X for the X axis, Y otherwise).</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            EnsureLayout();
            RectangleF r = Area.PlotRect;
            double f = (axisValue - _minimum) / (_maximum - _minimum);
            return Kind == AxisKind.X ? r.Left + f * r.Width : r.Bottom - f * r.Height;
        }

        /// <summary>Converts a client pixel coordinate (X for the X axis, Y otherwise) to an axis value.</summary>
        public double PixelPositionToValue(double position)
        {
            EnsureLayout();
            RectangleF r = Area.PlotRect;
            double f = Kind == AxisKind.X ? (position - r.Left) / r.Width : (r.Bottom - position) / r.Height;
            return _minimum + f * (_maximum - _minimum);
        }

        /// <summary>Position of an axis value in percent (0-100) of the chart's width (X axis) or height.</summary>
        public double GetPosition(double axisValue)
        {
            double px = ValueToPixelPosition(axisValue);
            Chart chart = ChartOwner;
            double size = Kind == AxisKind.X ? chart.ClientSize.Width : chart.ClientSize.Height;
            return size > 0 ? px * 100.0 / size : 0;
        }

        private void EnsureLayout()
        {
            Chart chart = ChartOwner;
            if (chart == null) throw new InvalidOperationException("The axis does not belong to a chart.");
            if (!chart.IsLaidOut || double.IsNaN(_minimum) || double.IsNaN(_maximum)) chart.LayoutNow();
        }

        // ---------- layout (done by the chart before painting) ----------

        internal bool Visible;
        internal ChartValueType ValueType = ChartValueType.Double;
        internal bool IsDateTime => ValueType == ChartValueType.DateTime;
        internal readonly List<KeyValuePair<double, string>> Labels = new List<KeyValuePair<double, string>>();
        internal double LabelStep;
        internal float MaxLabelWidth;

        /// <summary>Fills in the automatic bounds from the data range (NaN when there is no data).</summary>
        internal void ComputeAutoRange(double dataMin, double dataMax)
        {
            if (!AutoMinimum && !AutoMaximum) return;
            bool have = !double.IsNaN(dataMin);
            if (!have)
            {
                dataMin = 0;
                dataMax = 1;
            }
            else if (Kind != AxisKind.X && IsStartedFromZero)
            {
                dataMin = Math.Min(dataMin, 0);
                dataMax = Math.Max(dataMax, 0);
            }
            double lo = AutoMinimum ? dataMin : _minimum;
            double hi = AutoMaximum ? dataMax : _maximum;
            if (!(hi > lo))
            {
                double pad = IsDateTime ? 1.0 / 1440 : (lo != 0 ? Math.Abs(lo) * 0.1 : 1);
                if (AutoMaximum) hi = lo + pad; else lo = hi - pad;
            }
            if (!IsDateTime)
            {
                double step = NiceStep((hi - lo) / 5);
                if (AutoMinimum) lo = Math.Floor(lo / step + 1e-9) * step;
                if (AutoMaximum) hi = Math.Ceiling(hi / step - 1e-9) * step;
            }
            SetAutoRange(lo, hi);
        }

        internal void SetAutoRange(double min, double max)
        {
            if (AutoMinimum) _minimum = min;
            if (AutoMaximum) _maximum = max;
        }

        internal double ToPixel(double v)
        {
            RectangleF r = Area.PlotRect;
            double f = (v - _minimum) / (_maximum - _minimum);
            return Kind == AxisKind.X ? r.Left + f * r.Width : r.Bottom - f * r.Height;
        }

        internal bool InRange(double v)
        {
            double eps = (_maximum - _minimum) * 1e-9;
            return v >= _minimum - eps && v <= _maximum + eps;
        }

        /// <summary>An interval in axis units: DateTime axes count in days (OLE Automation dates).</summary>
        internal double ToAxisUnits(double interval, DateTimeIntervalType type)
        {
            if (!IsDateTime) return interval;
            switch (type)
            {
                case DateTimeIntervalType.Minutes: return interval / 1440.0;
                case DateTimeIntervalType.Milliseconds: return interval / 86400000.0;
                default: return interval;
            }
        }

        /// <summary>First position of a series of ticks, grid lines or labels at min.. with the given step and offset.</summary>
        internal double FirstPosition(double step, double offset)
        {
            double min = _minimum;
            double start;
            if (IsDateTime)
            {
                start = offset + Math.Ceiling((min - offset) / step - 1e-9) * step;
            }
            else
            {
                start = min + offset;
                if (start < min) start += Math.Ceiling((min - start) / step - 1e-9) * step;
                if (start - step >= min) start -= Math.Floor((start - min) / step + 1e-9) * step;
            }
            return start;
        }

        /// <summary>Positions from FirstPosition to Maximum, at most maxCount of them.</summary>
        internal List<double> Positions(double step, double offset, int maxCount)
        {
            var list = new List<double>();
            double span = _maximum - _minimum;
            if (!(step > 0) || !(span > 0) || double.IsInfinity(span)) return list;
            if (span / step > maxCount) step *= Math.Ceiling(span / step / maxCount);
            double start = FirstPosition(step, offset);
            for (int i = 0; ; i++)
            {
                double v = start + i * step;
                if (v > _maximum + span * 1e-9 || list.Count > maxCount) break;
                list.Add(v);
            }
            return list;
        }

        /// <summary>Builds the label values and texts for a plot side of the given length in pixels.</summary>
        internal void BuildLabels(Graphics g, float length, Chart chart)
        {
            Labels.Clear();
            LabelStep = 0;
            MaxLabelWidth = 0;
            double span = _maximum - _minimum;
            if (!Visible || !(span > 0) || double.IsInfinity(span) || length < 1) return;

            Font font = LabelStyle.Font;
            float fontHeight = font.GetHeight(g);
            double step = _interval > 0 ? ToAxisUnits(_interval, _intervalType) : AutoStep(span, length);
            int maxCount = Math.Max(1, (int)(length / (Kind == AxisKind.X ? 20 : Math.Max(4, fontHeight * 0.8f))));
            if (span / step > maxCount) step *= Math.Ceiling(span / step / maxCount);

            var values = Positions(step, _intervalOffset, maxCount);
            var texts = new List<string>(values.Count);
            float maxW = 0;
            foreach (double v in values)
            {
                string text = chart.FormatAxisLabel(this, v, step);
                texts.Add(text);
                if (!string.IsNullOrEmpty(text)) maxW = Math.Max(maxW, g.MeasureString(text, font).Width);
            }

            // Thin out labels that would overlap.
            double spacing = step / span * length;
            double needed = Kind == AxisKind.X ? maxW + 6 : fontHeight * 1.1;
            int k = spacing > 0 && needed > spacing ? (int)Math.Ceiling(needed / spacing) : 1;
            for (int i = 0; i < values.Count; i += k) Labels.Add(new KeyValuePair<double, string>(values[i], texts[i]));
            LabelStep = step * k;
            MaxLabelWidth = maxW;
        }

        private double AutoStep(double span, float length)
        {
            if (IsDateTime)
            {
                double target = Math.Max(2, Math.Min(10, length / 100));
                double[] steps =
                {
                    1, 2, 5, 10, 15, 30,                       // seconds
                    60, 120, 300, 600, 900, 1800,              // minutes
                    3600, 7200, 10800, 21600, 43200,           // hours
                    86400, 172800, 604800, 1209600, 2592000, 7776000, 15552000, 31536000
                };
                foreach (double s in steps)
                {
                    double d = s / 86400.0;
                    if (span / d <= target) return d;
                }
                return NiceStep(span / target);
            }
            double count = Math.Max(2, Math.Min(10, length / (Kind == AxisKind.X ? 80 : 40)));
            return NiceStep(span / count);
        }

        internal static double NiceStep(double rough)
        {
            if (!(rough > 0) || double.IsInfinity(rough)) return 1;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double norm = rough / mag;
            double nice = norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10;
            return nice * mag;
        }

        /// <summary>Positions of a grid's lines: those of the labels when the grid follows the axis interval.</summary>
        internal List<double> GridPositions(Grid grid, float length)
        {
            bool ownInterval = grid.Interval > 0;
            bool ownOffset = !double.IsNaN(grid.IntervalOffset);
            if (!ownInterval && !ownOffset)
            {
                var list = new List<double>(Labels.Count);
                foreach (var l in Labels) list.Add(l.Key);
                return list;
            }
            double step = ownInterval
                ? ToAxisUnits(grid.Interval, grid.IntervalType == DateTimeIntervalType.NotSet ? _intervalType : grid.IntervalType)
                : LabelStep;
            double offset = ownOffset ? grid.IntervalOffset : _intervalOffset;
            return Positions(step, offset, Math.Max(1, (int)(length / 3)));
        }
    }

    /// <summary>Look of an axis' labels. Format is a .NET format string ("0.0", "HH:mm") or a composite one ("{0:0.0##}").</summary>
    public class LabelStyle : ChartElement
    {
        private Font _font = new Font("Microsoft Sans Serif", 8F);
        private Color _foreColor = Color.Black;
        private string _format = "";

        public Font Font { get => _font; set => Set(ref _font, value); }
        public Color ForeColor { get => _foreColor; set => Set(ref _foreColor, value); }
        public string Format { get => _format; set => Set(ref _format, value ?? ""); }
    }

    /// <summary>Grid lines of an axis. Interval 0 or NaN and IntervalOffset NaN follow the axis' labels.
    /// Only the major grid is drawn (the minor grid is off, as by default).</summary>
    public class Grid : ChartElement
    {
        private double _interval = double.NaN;
        private double _intervalOffset = double.NaN;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.NotSet;
        private Color _lineColor = Color.Black;
        private int _lineWidth = 1;
        internal readonly bool Drawn;

        internal Grid(bool drawn) { Drawn = drawn; }

        public double Interval { get => _interval; set => Set(ref _interval, value); }
        public double IntervalOffset { get => _intervalOffset; set => Set(ref _intervalOffset, value); }
        public DateTimeIntervalType IntervalType { get => _intervalType; set => Set(ref _intervalType, value); }
        public Color LineColor { get => _lineColor; set => Set(ref _lineColor, value); }
        public int LineWidth { get => _lineWidth; set => Set(ref _lineWidth, value); }
    }

    /// <summary>Tick marks of an axis; drawn at the labels.</summary>
    public class TickMark : Grid
    {
        internal TickMark() : base(true) { }
    }

    /// <summary>Cursor settings of a chart area (stored only: this stand-in draws no cursor of its own).</summary>
    public class Cursor : ChartElement
    {
        private AxisType _axisType = AxisType.Primary;
        private double _interval = 1;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;

        public AxisType AxisType { get => _axisType; set => Set(ref _axisType, value); }
        public double Interval { get => _interval; set => Set(ref _interval, value); }
        public DateTimeIntervalType IntervalType { get => _intervalType; set => Set(ref _intervalType, value); }
    }

    /// <summary>A strip across the plot at IntervalOffset, StripWidth wide (axis units), repeated every Interval when
    /// Interval &gt; 0. A zero-width strip is a line drawn with BorderColor, BorderWidth and BorderDashStyle; a wider one is
    /// filled with BackColor. Text is drawn along it with ForeColor and Font.</summary>
    public class StripLine : ChartElement
    {
        private Color _backColor = Color.Empty;
        private Color _borderColor = Color.Empty;
        private ChartDashStyle _borderDashStyle = ChartDashStyle.Solid;
        private int _borderWidth = 1;
        private Color _foreColor = Color.Black;
        private Font _font = new Font("Microsoft Sans Serif", 8F);
        private double _interval;
        private double _intervalOffset;
        private double _stripWidth;
        private string _text = "";
        private StringAlignment _textAlignment = StringAlignment.Far;
        private StringAlignment _textLineAlignment = StringAlignment.Near;
        private string _toolTip = "";

        public Color BackColor { get => _backColor; set => Set(ref _backColor, value); }
        public Color BorderColor { get => _borderColor; set => Set(ref _borderColor, value); }
        public ChartDashStyle BorderDashStyle { get => _borderDashStyle; set => Set(ref _borderDashStyle, value); }
        public int BorderWidth { get => _borderWidth; set => Set(ref _borderWidth, value); }
        public Color ForeColor { get => _foreColor; set => Set(ref _foreColor, value); }
        public Font Font { get => _font; set => Set(ref _font, value); }
        public double Interval { get => _interval; set => Set(ref _interval, value); }
        public double IntervalOffset { get => _intervalOffset; set => Set(ref _intervalOffset, value); }
        public double StripWidth { get => _stripWidth; set => Set(ref _stripWidth, value); }
        public string Text { get => _text; set => Set(ref _text, value ?? ""); }

        /// <summary>Alignment of the text along the strip (Near = left / bottom).</summary>
        public StringAlignment TextAlignment { get => _textAlignment; set => Set(ref _textAlignment, value); }

        /// <summary>Alignment of the text across the strip (for a line: Near = below / right of it, Far = above / left).</summary>
        public StringAlignment TextLineAlignment { get => _textLineAlignment; set => Set(ref _textLineAlignment, value); }

        /// <summary>Stored only.</summary>
        public string ToolTip { get => _toolTip; set => Set(ref _toolTip, value ?? ""); }
    }
}
