/*
 * Drives the view model's own dispatcher timer inside a nested frame and checks every CpuData it
 * publishes, then checks the shape of its chart series mappings. The PropertyChanged handler
 * snapshots each non-null list into published and records, for each null notification, how many
 * lists came before it. The frame stops after the 31st list, so the asserts run on a finished
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Telerik.Windows.Controls.Charting;
using Xunit;

namespace SilverlightApplication2.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void EachTickPublishesTheNewestThirtyPoints()
        {
            ViewModel viewModel = new ViewModel();
            List<SystemLoadInfo[]> published = new List<SystemLoadInfo[]>();
            List<int> nullsAfter = new List<int>();
            DispatcherFrame frame = new DispatcherFrame();
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (viewModel.CpuData == null)
                {
                    // Counting lists rather than events shows where in the sequence each clearing
                    // notification falls.
                    nullsAfter.Add(published.Count);
                    return;
                }
                published.Add(viewModel.CpuData.ToArray());
                // Setting Continue to false ends PushFrame once 31 lists exist, which is one more
                // than the 30-point window.
                frame.Continue = published.Count < 31;
            };
            Dispatcher.PushFrame(frame);

            // A null notification follows each of the first 30 lists, so each republish after the
            // first is preceded by a clear.
            Assert.Equal(Enumerable.Range(1, 30), nullsAfter);
            for (int tick = 1; tick < 31; tick++)
            {
                Assert.Equal(Math.Min(tick + 1, 30), published[tick].Length);
                // Tick t's newest point sits at index t-1 of the final list, for example tick 30
                // at index 29.
                Assert.Same(published[tick].Last(), published[30][tick - 1]);
            }
            Assert.DoesNotContain(published[0][0], published[30]);
            // Tick 29 still holds the first point; tick 30 drops it.
            Assert.Same(published[0][0], published[29][0]);
            Assert.Equal(0, published[0][0].Time.Ticks % TimeSpan.FromMilliseconds(500).Ticks);
            for (int i = 1; i < 30; i++)
            {
                Assert.Equal(TimeSpan.FromMilliseconds(500), published[30][i].Time - published[30][i - 1].Time);
            }
            foreach (SystemLoadInfo point in published[30])
            {
                Assert.True(point.CPULoad >= 0 && point.CPULoad < 1);
                Assert.InRange(point.MemUsage, 100, 199);
                Assert.Equal(Math.Floor(point.MemUsage), point.MemUsage);
            }
        }

        [Fact]
        public void ChartSeriesMappingDrawsMemoryAsLineAndCpuAsAreaInOneArea()
        {
            SeriesMapping[] mappings = new ViewModel().ChartSeriesMapping.ToArray();

            Assert.Equal(new[] { "Memory Usage", "CPU Utilization" }, mappings.Select(m => m.LegendLabel));
            Assert.IsType<LineSeriesDefinition>(mappings[0].SeriesDefinition);
            Assert.IsType<AreaSeriesDefinition>(mappings[1].SeriesDefinition);
            string[] fields = { "MemUsage", "CPULoad" };
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal("Test", mappings[i].ChartAreaName);
                // Each mapping takes X from Time and Y from its own property.
                Assert.Equal(new[] { "XValue Time", "YValue " + fields[i] }, mappings[i].ItemMappings.Select(m => m.DataPointMember + " " + m.FieldName));
                Assert.NotNull(typeof(SystemLoadInfo).GetProperty(fields[i]));
            }
        }
    }
}
