// Stand-in for Torvoza.Core.ConvertService: only the member this project calls.
namespace Torvoza.Core
{
    public static class ConvertService
    {
        /// <summary>
        /// A whole number gives itself; null, empty or not a number gives 0.
        /// </summary>
        public static int ConvertToInt(string value)
        {
            int result;
            System.Int32.TryParse(value, out result);
            return result;
        }
    }
}
