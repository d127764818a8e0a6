// Stand-in for Torvoza.Fgs.Agent.OccupyStock: the server that refreshes reserved stock can't be had,
// so each refresh is written as one line to standard output.
namespace Torvoza.Fgs.Agent
{
    public static class OccupyStock
    {
        /// <summary>
        /// Refreshes the timestamp of the stock reserved under the register key.
        /// </summary>
        public static void UpdateOccupyStockDateTime(string billType, string registerKey, string userNo)
        {
            System.Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} refreshed {1} {2} {3}", System.DateTime.Now, billType, registerKey, userNo);
        }
    }
}
