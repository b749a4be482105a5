// Stand-in for Telerik's RadControls for Silverlight, which no registry serves: the view model base and
// the chart's series mappings that ViewModel.cs uses. They only hold what they are given; a host reads
// the points through each mapping's field names, as the chart does. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
            }
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public enum DataPointMember
    {
        XValue,
        YValue
    }

    public class ItemMapping
    {
        public ItemMapping(string fieldName, DataPointMember dataPointMember)
        {
            FieldName = fieldName;
            DataPointMember = dataPointMember;
        }

        public string FieldName { get; private set; }
        public DataPointMember DataPointMember { get; private set; }
    }

    public class SeriesAppearance
    {
        public SolidColorBrush Fill { get; set; }
        public SolidColorBrush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }

    public abstract class SeriesDefinition
    {
        public string ItemLabelFormat { get; set; }
        public bool ShowItemLabels { get; set; }
        public SeriesAppearance Appearance { get; } = new SeriesAppearance();
    }

    public class LineSeriesDefinition : SeriesDefinition
    {
        public bool ShowPointMarks { get; set; }
    }

    public class AreaSeriesDefinition : SeriesDefinition
    {
        public bool ShowPointMarks { get; set; }
    }

    public class SeriesMapping
    {
        public string ChartAreaName { get; set; }
        public string LegendLabel { get; set; }
        public SeriesDefinition SeriesDefinition { get; set; }
        public List<ItemMapping> ItemMappings { get; } = new List<ItemMapping>();
    }

    public class SeriesMappingCollection : Collection<SeriesMapping>
    {
    }
}
