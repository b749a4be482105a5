// Does the host's part in place of the Silverlight page and its RadChart: it creates the view model as
// the page's data context would, runs the dispatcher that drives its timer and, like the chart's
// binding, writes a line each time CpuData is republished. An argument stops it after that many lines.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using SilverlightApplication2;
using Telerik.Windows.Controls.Charting;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int remaining = args.Length > 0 ? int.Parse(args[0]) : -1;
            ViewModel viewModel = new ViewModel();
            viewModel.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName != "CpuData" || viewModel.CpuData == null)
                {
                    return;
                }
                SystemLoadInfo newest = viewModel.CpuData.Last();
                string line = string.Format("{0:HH:mm:ss.fff}  {1,2} points", newest.Time, viewModel.CpuData.Count);
                foreach (SeriesMapping mapping in viewModel.ChartSeriesMapping)
                {
                    string field = mapping.ItemMappings.First(m => m.DataPointMember == DataPointMember.YValue).FieldName;
                    line += string.Format("  {0}: {1:0.###}", mapping.LegendLabel, typeof(SystemLoadInfo).GetProperty(field).GetValue(newest, null));
                }
                Console.WriteLine(line);
                if (--remaining == 0)
                {
                    Dispatcher.CurrentDispatcher.InvokeShutdown();
                }
            };
            Dispatcher.Run();
        }
    }
}
