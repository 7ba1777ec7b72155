/*
 * Fills a chart with thirteen line series of fifteen pseudo-random points each. The constructor
 * adds one series mapping per inner collection that GetData returns, then binds the nested data.
 * ChartData only holds the X and Y values that the mappings read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls.Charting;

namespace SilverlightApplication1
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
            // The count 13 must match the outer loop in GetData, because CollectionIndex i picks
            // the inner collection at index i.
            for (int i = 0; i < 13; i++)
            {
                SeriesMapping seriesMapping = new SeriesMapping();
                seriesMapping.SeriesDefinition = new LineSeriesDefinition { ShowItemLabels = true, ShowItemToolTips = true };
                seriesMapping.CollectionIndex = i;
                // The strings must match the ChartData property names, since the mapping finds the
                // values by name.
                seriesMapping.ItemMappings.Add(new ItemMapping("XValue", DataPointMember.XValue));
                seriesMapping.ItemMappings.Add(new ItemMapping("YValue", DataPointMember.YValue));
                RadChart1.SeriesMappings.Add(seriesMapping);
            }
            RadChart1.ItemsSource = this.GetData();
        }


        private ObservableCollection<ObservableCollection<ChartData>> GetData()
        {
            // The fixed seed gives the same chart on every run.
            Random r = new Random(123456);

            ObservableCollection<ObservableCollection<ChartData>> data = new ObservableCollection<ObservableCollection<ChartData>>();
            for (int j = 0; j < 13; j++)
            {
                ObservableCollection<ChartData> itemData = new ObservableCollection<ChartData>();
                for (int i = 0; i < 15; i++)
                {
                    // X runs from 0 to 14. Next(10, 100) excludes its upper bound, so Y falls
                    // between 10 and 99.
                    itemData.Add(new ChartData(i, r.Next(10, 100)));
                }
                data.Add(itemData);
            }

            return data;
        }


    }
    public class ChartData
    {
        /// <summary>
        /// This constructor leaves XValue at 0.
        /// </summary>
        public ChartData(double y)
        {
            this.YValue = y;
        }
        public ChartData(double x, double y)
        {
            this.XValue = x;
            this.YValue = y;
        }


        double xValue;
        public double XValue
        {
            get
            {
                return this.xValue;
            }
            set
            {
                this.xValue = value;
            }
        }

        double yValue;
        public double YValue
        {
            get
            {
                return this.yValue;
            }
            set
            {
                this.yValue = value;
            }
        }
    }
}
