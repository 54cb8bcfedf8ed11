/*
 * Stand-in for Config of the maker's shared library bfbqf (not available here): settings as XML.
 */
using System.IO;
using System.Xml.Serialization;

namespace bfbqf.Class
{
    public static class Config
    {
        /// <summary>
        /// The object stored in FileName, or null on any failure.
        /// </summary>
        public static T XmlDeserialize<T>(string FileName) where T : class
        {
            try
            {
                using (FileStream Stream = File.OpenRead(FileName))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(Stream);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes Obj to FileName as XML; false on any failure.
        /// </summary>
        public static bool XmlSerialize<T>(string FileName, T Obj)
        {
            try
            {
                using (FileStream Stream = File.Create(FileName))
                {
                    new XmlSerializer(typeof(T)).Serialize(Stream, Obj);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
