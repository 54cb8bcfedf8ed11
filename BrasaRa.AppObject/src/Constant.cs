/*
 * Defines application-wide constant values, currently the software version number.
 */
namespace BrasaRa.AppObject
{
    /// <summary>
    /// 常量
    /// </summary>
    public class Constant
    {
        public Constant()
        {
        }

        //软件版本
        public const double SoftVersion = 4.5;     

    } 
}
