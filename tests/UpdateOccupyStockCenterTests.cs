/*
 * Checks UpdateOccupyStockCenter by counting the lines its refreshes leave on the console, which
 * is redirected once into a shared StringWriter. Each test starts a center through Start, stops
 * it, then filters the collected output by its own register key. Distinct keys let the tests share
 * one writer.
 */
using Xunit;

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// A refresh of UpdateOccupyStockCenter is the line the OccupyStock stand-in writes.
    /// </summary>
    public class UpdateOccupyStockCenterTests
    {
        /// <summary>
        /// All tests write into this one writer, so only the key in each line tells their refreshes
        /// apart.
        /// </summary>
        private static readonly System.IO.StringWriter _Output = new System.IO.StringWriter();

        static UpdateOccupyStockCenterTests()
        {
            // The static constructor runs before the first test of this class, so no refresh line
            // escapes the writer.
            System.Console.SetOut(_Output);
        }

        /// <summary>
        /// Starts off xunit's synchronisation context, so that a stop that fails is seen, not waited for.
        /// </summary>
        private static async System.Threading.Tasks.Task<UpdateOccupyStockCenter> Start(OccupyStockBillType billType, string registerKey, int interval)
        {
            UpdateOccupyStockCenter center = new UpdateOccupyStockCenter();
            center.BillType = billType;
            center.RegisterKey = registerKey;
            center.UserNo = "U01";
            center.Interval = interval;
            await System.Threading.Tasks.Task.Run(center.StartUpdateOccupyStock);
            // Gives the first refresh two seconds to be written before the caller counts lines.
            await System.Threading.Tasks.Task.Delay(2000);
            return center;
        }

        private static string[] Refreshes(string registerKey)
        {
            // Console.SetOut wraps the writer in one that locks itself for each write.
            lock (System.Console.Out)
            {
                return System.Array.FindAll(_Output.ToString().Split('\n'), line => line.Contains(" " + registerKey + " "));
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task StartRefreshesSortingOnceAndIgnoresSecondStart()
        {
            UpdateOccupyStockCenter center = await Start(OccupyStockBillType.Sorting, "KSTART", 0);
            // A second start must not add a line; Assert.Single below holds it to one.
            await System.Threading.Tasks.Task.Run(center.StartUpdateOccupyStock);
            center.StopUpdateOccupyStock();
            string[] refreshes = Refreshes("KSTART");
            Assert.Single(refreshes);
            Assert.Contains("Sorting KSTART U01", refreshes[0]);
        }

        [Fact]
        public async System.Threading.Tasks.Task StopEndsRefreshesAndStartAfterStopResumes()
        {
            UpdateOccupyStockCenter center = await Start(OccupyStockBillType.Sorting, "KSTOP", 1);
            center.StopUpdateOccupyStock();
            UpdateOccupyStockCenter restarted = await Start(OccupyStockBillType.Sorting, "KRESTART", 1);
            restarted.StopUpdateOccupyStock();
            restarted.StartUpdateOccupyStock();
            // With a one-minute interval, 63000 ms covers one full period plus three seconds:
            // KSTOP must stay at one line, KRESTART reach two.
            await System.Threading.Tasks.Task.Delay(63000);
            Assert.Single(Refreshes("KSTOP"));
            Assert.Equal(2, Refreshes("KRESTART").Length);
        }

        [Fact]
        public async System.Threading.Tasks.Task SmartSortingIsNotRefreshed()
        {
            UpdateOccupyStockCenter center = await Start(OccupyStockBillType.SmartSorting, "KSMART", 1);
            center.StopUpdateOccupyStock();
            // A SmartSorting bill must leave no line at all.
            Assert.Empty(Refreshes("KSMART"));
        }
    }
}
