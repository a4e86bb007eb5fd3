// Stand-in for the chart control of System.Windows.Forms.DataVisualization, written for running the program under Mono.
// The enumerations: only the members the program uses, plus those that are the defaults.
using System;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn. Column is only the default of a new series and is drawn as a line here.</summary>
    public enum SeriesChartType { Point, Line, FastLine, Column }

    /// <summary>Type of the X or Y values of a series.</summary>
    public enum ChartValueType { Auto, Double, DateTime }

    /// <summary>Marker drawn at the data points.</summary>
    public enum MarkerStyle { None, Cross }

    /// <summary>Line style of borders and strip lines.</summary>
    public enum ChartDashStyle { NotSet, Dash, Dot, Solid }

    /// <summary>Colours given to series that have no colour of their own.</summary>
    public enum ChartColorPalette { BrightPastel, SeaGreen }

    /// <summary>Unit of an interval.</summary>
    public enum DateTimeIntervalType { Auto, Number, Milliseconds, Minutes, NotSet }

    /// <summary>Label auto-fit styles (stored only; labels are drawn with LabelStyle.Font).</summary>
    [Flags]
    public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2 }

    /// <summary>How an automatic interval is chosen (stored only).</summary>
    public enum IntervalAutoMode { FixedCount, VariableCount }

    /// <summary>Whether an axis is shown. Auto shows the primary axes and hides the secondary one.</summary>
    public enum AxisEnabled { Auto, True, False }

    /// <summary>Primary or secondary axis.</summary>
    public enum AxisType { Primary, Secondary }

    /// <summary>Kind of chart element whose number is being formatted.</summary>
    public enum ChartElementType { Nothing, AxisLabels }
}
