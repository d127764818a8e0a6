namespace Torvoza.Eip.Example
{
    /// <summary>
    /// Keeps a bill's reserved stock fresh until Enter; a second line, or the end of input, ends the program.
    /// Arguments: bill type (Sorting or SmartSorting), register key, user number, interval in minutes.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            UpdateOccupyStockCenter center = new UpdateOccupyStockCenter();
            center.BillType = System.Enum.Parse<OccupyStockBillType>(args[0]);
            center.RegisterKey = args[1];
            center.UserNo = args[2];
            center.Interval = System.Int32.Parse(args[3]);
            center.StartUpdateOccupyStock();
            System.Console.ReadLine();
            center.StopUpdateOccupyStock();
            System.Console.WriteLine("stopped");
            System.Console.ReadLine();
        }
    }
}
