/*
 * Declares an empty Utility class and the bill kinds for occupied-stock updates.
 */
namespace Torvoza.Eip
{
    class Utility
    {
        public Utility()
        {
        }
    }

    public enum OccupyStockBillType
    {
        Sorting,
        SmartSorting
    }
}
