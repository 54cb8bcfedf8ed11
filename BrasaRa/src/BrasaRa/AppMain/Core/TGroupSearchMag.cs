using System;
using System.Collections.Generic;
using bfbqf;
using static bfbqf.UserCenter;

namespace BrasaRa.AppMain.Core
{
    /// <summary>
    /// 群搜索管理：逐个数据表向服务器查询符合条件的QQ群
    /// </summary>
    public class TGroupSearchMag : TSearchMag
    {
        // 群搜索数据表名
        public List<int> Tables = new List<int>();
        // 找到了新的QQ群
        public event DOutGroup OutGroup;

        /// <summary>
        /// 开始搜索
        /// </summary>
        public void Search(TGroupSearchSetting Setting)
        {
            // 关键词之间用半角空格隔开
            string[] KeyWords = Setting.KeyWord.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            Run(new List<int>(Tables), Table =>
            {
                List<TGroup> Found = UserCenter.SearchGroup(Table, KeyWords, Setting.BigKind, Setting.SmallKind, Setting.Mast, Setting.Range);
                if (Found.Count > 0) OutGroup?.Invoke(Found);
            });
        }

        /// <summary>
        /// 群搜索设置
        /// </summary>
        public class TGroupSearchSetting
        {
            // 关键词
            public string KeyWord;
            // 大类，-1 为全部
            public int BigKind;
            // 小类，-1 为全部
            public int SmallKind;
            // 成员大于
            public int Mast;
            // 查询范围：0 所有，1 群名称，2 群简介
            public int Range;
        }
    }
}
