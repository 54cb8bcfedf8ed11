using System.Collections.Generic;
using bfbqf;
using static bfbqf.UserCenter;

namespace BrasaRa.AppMain.Core
{
    /// <summary>
    /// QQ搜索管理：逐个提取勾选群的群成员
    /// </summary>
    public class TQQSearchMag : TSearchMag
    {
        // 免费试用用户和普通用户最多提取的群数
        private const int FreeGroupCount = 10;
        // 找到了新的QQ
        public event DOutQQ OutQQ;

        /// <summary>
        /// 开始提取
        /// </summary>
        public void Search(TQQSearchSetting Setting)
        {
            List<TGroup> Groups = Setting.GroupList;
            if (LoginUser.UserType != UserTypeEnum.付费会员 && Groups.Count > FreeGroupCount)
            {
                Show(MsgBox.MsgBoxType.Msg, "免费试用用户和普通注册用户只能提取前10个群的群成员，若想无限制使用请联系客服购买。");
                Groups = Groups.GetRange(0, FreeGroupCount);
            }
            Run(Groups, Group =>
            {
                List<TQQ> Found = UserCenter.GetQQ(Group.Num).FindAll(Setting.SearchParam.Match);
                if (Found.Count > 0) OutQQ?.Invoke(Found);
            });
        }

        /// <summary>
        /// QQ搜索设置
        /// </summary>
        public class TQQSearchSetting
        {
            // 要提取的群
            public List<TGroup> GroupList;
            // 提取条件
            public TQQSearchParameter SearchParam;
        }

        /// <summary>
        /// 提取条件
        /// </summary>
        public class TQQSearchParameter
        {
            // 全部提取
            public bool SearchAll;
            // 性别，未知为不限
            public GenderEnum Gender;
            // 年龄范围，0 为不限
            public int StartAge;
            public int EndAge;
            // 身份
            public bool Founder;
            public bool Administrator;
            public bool Member;

            /// <summary>
            /// 是否符合提取条件
            /// </summary>
            public bool Match(TQQ QQ)
            {
                if (SearchAll) return true;
                if (Gender != GenderEnum.未知 && QQ.Gender != Gender) return false;
                if (StartAge > 0 && QQ.Age < StartAge) return false;
                if (EndAge > 0 && QQ.Age > EndAge) return false;
                return QQ.Auth == AuthEnum.群主 ? Founder : QQ.Auth == AuthEnum.管理员 ? Administrator : Member;
            }
        }
    }
}
