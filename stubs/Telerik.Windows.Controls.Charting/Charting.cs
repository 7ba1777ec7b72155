// Stand-in for the charting library: RadChart binds its data into series for the host to show. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    public class RadChart : FrameworkElement
    {
        private IEnumerable itemsSource;

        public List<SeriesMapping> SeriesMappings { get; } = new List<SeriesMapping>();

        public List<DataSeries> Series { get; } = new List<DataSeries>();

        // Each mapping takes the inner collection at its CollectionIndex; each item becomes a point whose members
        // are read from the item's properties that the item mappings name.
        public IEnumerable ItemsSource
        {
            get { return this.itemsSource; }
            set
            {
                this.itemsSource = value;
                List<IEnumerable> collections = value.Cast<IEnumerable>().ToList();
                this.Series.Clear();
                foreach (SeriesMapping mapping in this.SeriesMappings)
                {
                    DataSeries series = new DataSeries { Definition = mapping.SeriesDefinition };
                    foreach (object item in collections[mapping.CollectionIndex])
                    {
                        DataPoint point = new DataPoint();
                        foreach (ItemMapping itemMapping in mapping.ItemMappings)
                        {
                            object fieldValue = item.GetType().GetProperty(itemMapping.FieldName).GetValue(item);
                            typeof(DataPoint).GetProperty(itemMapping.DataPointMember.ToString()).SetValue(point, Convert.ToDouble(fieldValue));
                        }
                        series.Add(point);
                    }
                    this.Series.Add(series);
                }
            }
        }

        public override string ToString()
        {
            return base.ToString() + string.Concat(this.Series.Select(series => "\n" + series.Definition + ": " +
                string.Join(" ", series.Select(point => point.XValue + ":" + point.YValue))));
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class SeriesMapping
    {
        /// <summary>
        /// Typed as LineSeriesDefinition only, where the library's mapping takes any series
        /// definition.
        /// </summary>
        public LineSeriesDefinition SeriesDefinition { get; set; }
        public int CollectionIndex { get; set; }
        public List<ItemMapping> ItemMappings { get; } = new List<ItemMapping>();
    }

    public class LineSeriesDefinition
    {
        public bool ShowItemLabels { get; set; }
        public bool ShowItemToolTips { get; set; }

        public override string ToString() => "line, item labels " + this.ShowItemLabels + ", item tooltips " + this.ShowItemToolTips;
    }

    public class ItemMapping(string fieldName, DataPointMember dataPointMember)
    {
        public string FieldName { get; } = fieldName;
        public DataPointMember DataPointMember { get; } = dataPointMember;
    }

    /// <summary>
    /// Only XValue and YValue here, whereas the library's DataPointMember has more members, such as
    /// XCategory and Label; the ItemsSource setter maps each member to the DataPoint property of
    /// the same name.
    /// </summary>
    public enum DataPointMember
    {
        XValue,
        YValue
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
    }

    public class DataSeries : List<DataPoint>
    {
        public LineSeriesDefinition Definition { get; set; }
    }
}
