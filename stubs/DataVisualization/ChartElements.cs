// Stand-in for the chart control of System.Windows.Forms.DataVisualization, written for running the program under Mono.
// Base classes, collections, Legend and FormatNumberEventArgs.
using System;
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Base of every chart object. It knows its owner, so that a change repaints the chart.</summary>
    public abstract class ChartElement
    {
        internal ChartElement Parent;
        internal Chart OwnerChart;

        /// <summary>Free user data.</summary>
        public object Tag { get; set; }

        internal Chart ChartOwner => OwnerChart ?? Parent?.ChartOwner;

        internal void Changed() => ChartOwner?.InvalidateChart();

        internal void Set<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                Changed();
            }
        }
    }

    /// <summary>A chart object with a name.</summary>
    public abstract class ChartNamedElement : ChartElement
    {
        private string _name = "";

        public string Name { get => _name; set => Set(ref _name, value ?? ""); }
    }

    /// <summary>A list of chart objects; adding, removing or clearing repaints the chart.</summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        internal ChartElement ParentElement;
        internal Chart OwnerChart;

        internal ChartElementCollection() { }

        internal Chart ChartOwner => OwnerChart ?? ParentElement?.ChartOwner;

        internal void Changed() => ChartOwner?.InvalidateChart();

        internal virtual void Adopt(T item)
        {
            item.Parent = ParentElement;
            item.OwnerChart = OwnerChart;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            Adopt(item);
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            Adopt(item);
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    /// <summary>A list of named chart objects, indexable by position and by name. An object added without a
    /// name gets a unique one (prefix + number, e.g. "Series1").</summary>
    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        private readonly string _prefix;

        internal ChartNamedElementCollection(string prefix) { _prefix = prefix; }

        public T this[string name]
        {
            get
            {
                int i = IndexOfName(name);
                if (i < 0) throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + GetType().Name + "'.");
                return this[i];
            }
        }

        internal int IndexOfName(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name) return i;
            return -1;
        }

        internal override void Adopt(T item)
        {
            base.Adopt(item);
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (IndexOfName(_prefix + n) >= 0) n++;
                item.Name = _prefix + n;
            }
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection() : base("ChartArea") { }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection() : base("Series") { }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection() : base("Legend") { }
    }

    public class StripLinesCollection : ChartElementCollection<StripLine>
    {
        internal StripLinesCollection() { }
    }

    /// <summary>A legend: a box listing the series (that have IsVisibleInLegend) with their colours.</summary>
    public class Legend : ChartNamedElement
    {
        private bool _enabled = true;

        public bool Enabled { get => _enabled; set => Set(ref _enabled, value); }
    }

    /// <summary>Arguments of Chart.FormatNumber: raised for every axis label before it is drawn. LocalizedValue holds
    /// the text made from Value with Format; a handler may replace it.</summary>
    public class FormatNumberEventArgs : EventArgs
    {
        internal FormatNumberEventArgs(double value, string format, ChartValueType valueType, string localizedValue, ChartElementType elementType)
        {
            Value = value;
            Format = format;
            ValueType = valueType;
            LocalizedValue = localizedValue;
            ElementType = elementType;
        }

        public double Value { get; }
        public string Format { get; }
        public ChartValueType ValueType { get; }
        public ChartElementType ElementType { get; }
        public string LocalizedValue { get; set; }
    }
}
