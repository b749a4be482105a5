/*
 * Simulated system-load data for a Telerik chart, exposed as bindable properties. The constructor
 * builds two series mappings in one chart area, a memory line and a CPU area, both plotting
 * SystemLoadInfo values against Time. It then starts a 500 ms dispatcher timer. Each tick advances
 * a private clock, appends a random sample to a queue capped at 30 items, and reassigns CpuData so
 * a change notification fires.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls;
using System.Collections;
using System.Windows.Threading;

namespace SilverlightApplication2
{
    public class ViewModel : ViewModelBase
    {
        const int QueueCapacity = 30;
        private DispatcherTimer _timer;
        private Random _random = new Random();
        /// <summary>
        /// Truncated to whole seconds and then advanced only by ticks, so sample times are spaced
        /// exactly 500 ms apart whatever the timer's real jitter.
        /// </summary>
        private DateTime _nowTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        /// <summary>
        /// This one queue is reused for the life of the view model. CpuData stays null until the
        /// first tick.
        /// </summary>
        private Queue<SystemLoadInfo> _tmpCpuData = new Queue<SystemLoadInfo>(QueueCapacity);
        private Queue<SystemLoadInfo> _cpuData = null;
        public Queue<SystemLoadInfo> CpuData
        {
            get
            {
                return _cpuData;
            }
            set
            {
                // Assigning the same instance raises no notification, which is why the tick
                // handler clears the property first.
                if (_cpuData != value)
                {
                    _cpuData = value;
                    OnPropertyChanged(() => CpuData);
                }
            }
        }
        
        private SeriesMappingCollection _chartSeriesMapping;

        public SeriesMappingCollection ChartSeriesMapping
        {
            get
            {
                return _chartSeriesMapping;
            }
            set
            {
                if (_chartSeriesMapping != value)
                {
                    _chartSeriesMapping = value;
                    OnPropertyChanged(() => ChartSeriesMapping);
                }
            }
        }

        /// <summary>
        /// The mappings are published before the timer starts, so the chart has them before any
        /// data arrives.
        /// </summary>
        public ViewModel()
        {
            SetUpSeriesMapping();
            SetUpTimer();
            _timer.Start();
        }

        private void SetUpTimer()
        {
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += new EventHandler(timer_Tick);
        }

        private void SetUpSeriesMapping()
        {
            SeriesMappingCollection tmpSeriesMapping = new SeriesMappingCollection();

            SeriesMapping sm1 = new SeriesMapping();
            sm1.ChartAreaName = "Test";
            sm1.LegendLabel = "Memory Usage";
            sm1.SeriesDefinition = new LineSeriesDefinition();
            (sm1.SeriesDefinition as LineSeriesDefinition).ShowPointMarks = false;
            sm1.SeriesDefinition.ShowItemLabels = false;
            // These mapping names must match SystemLoadInfo's property names.
            sm1.ItemMappings.Add(new ItemMapping("Time", DataPointMember.XValue));
            sm1.ItemMappings.Add(new ItemMapping("MemUsage", DataPointMember.YValue));

            tmpSeriesMapping.Add(sm1);

            SeriesMapping sm2 = new SeriesMapping();
            sm2.ChartAreaName = "Test";
            sm2.LegendLabel = "CPU Utilization";
            sm2.SeriesDefinition = new AreaSeriesDefinition();
            sm2.SeriesDefinition.ItemLabelFormat = "Time: #X{hh:mm:ss}";
            sm2.SeriesDefinition.ShowItemLabels = false;
            sm2.SeriesDefinition.Appearance.Fill = new SolidColorBrush(Color.FromArgb(128, 0, 128, 255));
            sm2.SeriesDefinition.Appearance.Stroke = new SolidColorBrush(Color.FromArgb(255, 0, 128, 255));
            sm2.SeriesDefinition.Appearance.StrokeThickness = 1;
            (sm2.SeriesDefinition as AreaSeriesDefinition).ShowPointMarks = false;
            sm2.ItemMappings.Add(new ItemMapping("Time", DataPointMember.XValue));
            sm2.ItemMappings.Add(new ItemMapping("CPULoad", DataPointMember.YValue));

            tmpSeriesMapping.Add(sm2);

            ChartSeriesMapping = tmpSeriesMapping;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            _nowTime = _nowTime.AddMilliseconds(500);
            UpdateData(_nowTime);
            // The null assignment makes the setter see a different value twice. Without it,
            // reassigning the same queue would raise nothing and the chart would not refresh.
            CpuData = null;
            CpuData = _tmpCpuData;
        }

        private void UpdateData(DateTime now)
        {
            // This holds the queue at 30 samples, which is 15 seconds of data. On the 31st tick
            // the oldest sample is dropped before the new one is added.
            if (_tmpCpuData.Count >= QueueCapacity)
                _tmpCpuData.Dequeue();
            SystemLoadInfo sli = new SystemLoadInfo();
            // CPULoad falls in [0, 1), and MemUsage is a whole number from 100 to 199.
            sli.CPULoad = _random.NextDouble();
            sli.Time = now;
            sli.MemUsage = _random.Next(100, 200);
            _tmpCpuData.Enqueue(sli);
        }
    }

    /// <summary>
    /// Holds one sample. Its property names are the ones the series item mappings bind to.
    /// </summary>
    public class SystemLoadInfo
    {
        private DateTime _time;
        private double _cpuLoad;
        private double _memUsage;

        public DateTime Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public double CPULoad
        {
            get
            {
                return _cpuLoad;
            }

            set
            {
                _cpuLoad = value;
            }
        }

        public double MemUsage
        {
            get
            {
                return _memUsage;
            }

            set
            {
                _memUsage = value;
            }
        }
    }
}
