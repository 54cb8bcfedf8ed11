/*
 * Stand-in for PubilcValue of the maker's shared library bfbqf (not available here).
 */
namespace bfbqf
{
    public static class PubilcValue
    {
        /// <summary>
        /// The one service object of the program.
        /// </summary>
        public static readonly RWXComLibrary.RWXCom RWXCom = new RWXComLibrary.RWXCom();
    }
}
