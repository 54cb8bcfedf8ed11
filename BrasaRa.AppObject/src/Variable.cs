/*
 * Holds application-wide state: a data folder under the executable's startup directory and one
 * shared settings object, loaded from Setting.cfg in that folder when the class is first used. The
 * settings hold the last login account, the text export formats and which columns an Excel export
 * includes. Loading copies values into the existing instance, and saving creates the target folder
 * if needed before writing the whole instance. DataDir is declared before GlobalSettings, so
 * static initialization builds the path first.
 */
using bfbqf.Func;
using System.Windows.Forms;
using System.IO;
using bfbqf.Class;

namespace BrasaRa.AppObject
{
    public class Variable
    {
        public Variable()
        {
        }

        //数据目录
        public static string DataDir = Application.StartupPath + "\\Data\\";

        //全局设置
        public static TGlobalSettings GlobalSettings = new TGlobalSettings(DataDir + "Setting.cfg");

        /// <summary>
        /// Every field has a default, so an instance made with the parameterless constructor is
        /// usable when no saved file exists.
        /// </summary>
        public class TGlobalSettings
        {
            public TGlobalSettings()
            {
            }

            /// <summary>
            /// The result of LoadSetting is ignored here, so a failed load leaves the defaults in
            /// place.
            /// </summary>
            public TGlobalSettings(string FileName) : this()
            {
                LoadSetting(FileName);
            }

            /// <summary>
            /// 上次使用的机器人帐号
            /// </summary>
            public string LoginUsername = "";
            /// <summary>
            /// QQ群导出文本格式
            /// </summary>
            public string Group_Text_Format = "";
            /// <summary>
            /// QQ号导出文本格式
            /// </summary>
            public string QQ_Text_Format = "";
            /// <summary>
            /// 是否包含标题
            /// </summary>
            public bool QQ_Excel_AddHeader = true;
            /// <summary>
            /// 是否包含QQ号
            /// </summary>
            public bool QQ_Excel_Include_QQ = true; 
            /// <summary>
            /// 是否包含昵称
            /// </summary>
            public bool QQ_Excel_Include_Nick = true; 
            /// <summary>
            /// 是否包含性别
            /// </summary>
            public bool QQ_Excel_Include_Gender = true; 
            /// <summary>
            /// 是否包含年龄
            /// </summary>
            public bool QQ_Excel_Include_Age = true; 
            /// <summary>
            /// 是否包含群
            /// </summary>
            public bool QQ_Excel_Include_Group = true; 
            /// <summary>
            /// 是否包含机器人
            /// </summary>
            public bool QQ_Excel_Include_Auth = true; 

            /// <summary>
            /// 加载设置
            /// </summary>
            /// <param name="FileName"></param>
            /// <returns></returns>
            public bool LoadSetting(string FileName)
            {
                // Values are copied onto this instance instead of replacing it, so code already
                // holding GlobalSettings sees them; any new field must also be copied here or it
                // keeps its default after loading.
                TGlobalSettings setting = Config.XmlDeserialize<TGlobalSettings>(FileName);
                if (setting != null)
                {
                    this.LoginUsername = setting.LoginUsername;
                    this.Group_Text_Format = setting.Group_Text_Format;
                    this.QQ_Text_Format = setting.QQ_Text_Format;
                    this.QQ_Excel_AddHeader = setting.QQ_Excel_AddHeader;
                    this.QQ_Excel_Include_QQ = setting.QQ_Excel_Include_QQ;
                    this.QQ_Excel_Include_Nick = setting.QQ_Excel_Include_Nick;
                    this.QQ_Excel_Include_Gender = setting.QQ_Excel_Include_Gender;
                    this.QQ_Excel_Include_Age = setting.QQ_Excel_Include_Age;
                    this.QQ_Excel_Include_Group = setting.QQ_Excel_Include_Group;
                    this.QQ_Excel_Include_Auth = setting.QQ_Excel_Include_Auth;
                    return true;
                }
                // A null result leaves every field unchanged.
                return false;
            }

            /// <summary>
            /// 保存设置
            /// </summary>
            /// <param name="FileName"></param>
            /// <returns></returns>
            public bool SaveSetting(string FileName)
            {
                try
                {
                    // This local shadows the static DataDir and comes from the target path, e.g.
                    // C:\App\Data\Setting.cfg gives C:\App\Data; a bare file name yields no
                    // directory, so nothing is created.
                    string DataDir = Path.GetDirectoryName(FileName);
                    if (!string.IsNullOrEmpty(DataDir) && !Directory.Exists(DataDir))
                    {
                        Directory.CreateDirectory(DataDir);
                    }
                    return Config.XmlSerialize<TGlobalSettings>(FileName, this);
                }
                catch
                {
                    // Any exception from creating the folder or writing the file is reported as
                    // false rather than thrown.
                    return false;
                }

            }

        }
    } 
}
