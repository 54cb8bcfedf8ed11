/*
 * Checks the two search managers' filtering rules by starting each search, waiting on its
 * run-state event and gathering what it reports. Group searches go through Groups over the tables
 * from UserCenter.GetTable(). Member searches go through Members over groups built from bare
 * numbers. The expected lists are in report order, so they check both which items are kept and the
 * order they come in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrasaRa.AppMain.Core;
using bfbqf;
using Xunit;
using static bfbqf.UserCenter;

namespace BrasaRa.Tests
{
    /// <summary>
    /// The rules of the two search managers, run to their end on their own thread.
    /// </summary>
    public class SearchRuleTests
    {
        /// <summary>
        /// Subscribes before Start because the search runs on its own thread and could finish
        /// first. The event stays set, so an early finish is still seen. The test fails if the run
        /// takes over 5 seconds or IsRun is still true.
        /// </summary>
        private static void RunToEnd(TSearchMag Mag, Action Start)
        {
            ManualResetEvent Done = new ManualResetEvent(false);
            Mag.ChangeRun += Run => { if (!Run) Done.Set(); };
            Start();
            Assert.True(Done.WaitOne(5000));
            Assert.False(Mag.IsRun);
        }

        /// <summary>
        /// Each OutGroup batch is appended in order. With the default values, a search for "交流"
        /// returns the union of the Range 1 and Range 2 results.
        /// </summary>
        private static List<long> Groups(string KeyWord, int Range = 0, int BigKind = -1, int SmallKind = -1, int Mast = 0)
        {
            List<long> Found = new List<long>();
            TGroupSearchMag Mag = new TGroupSearchMag { Tables = UserCenter.GetTable() };
            Mag.OutGroup += List => Found.AddRange(List.Select(Item => Item.Num));
            RunToEnd(Mag, () => Mag.Search(new TGroupSearchMag.TGroupSearchSetting { KeyWord = KeyWord, BigKind = BigKind, SmallKind = SmallKind, Mast = Mast, Range = Range }));
            return Found;
        }

        /// <summary>
        /// A dialog from the manager adds -1 to the results in the order it happened and is
        /// answered OK, so a test can see whether the dialog came before any members.
        /// </summary>
        private static List<long> Members(TQQSearchMag.TQQSearchParameter Param, UserTypeEnum Type = UserTypeEnum.付费会员, params long[] GroupNums)
        {
            List<long> Found = new List<long>();
            TQQSearchMag Mag = new TQQSearchMag { LoginUser = new TUserInfo { UserType = Type } };
            Mag.OutQQ += List => Found.AddRange(List.Select(Item => Item.Num));
            Mag.ShowDialog += (Kind, Text) => { Found.Add(-1); return DialogResult.OK; };
            List<TGroup> List = GroupNums.Select(Num => new TGroup { Num = Num }).ToList();
            RunToEnd(Mag, () => Mag.Search(new TQQSearchMag.TQQSearchSetting { GroupList = List, SearchParam = Param }));
            return Found;
        }

        /// <summary>
        /// By default there is no gender filter, both ages are 0 and all three roles are allowed.
        /// </summary>
        private static TQQSearchMag.TQQSearchParameter Condition(GenderEnum Gender = GenderEnum.未知, int StartAge = 0, int EndAge = 0, bool Founder = true, bool Administrator = true, bool Member = true)
        {
            return new TQQSearchMag.TQQSearchParameter { Gender = Gender, StartAge = StartAge, EndAge = EndAge, Founder = Founder, Administrator = Administrator, Member = Member };
        }

        [Fact]
        public void EveryKeywordMustBeFoundAndEachTableReportsProgress()
        {
            // Every keyword must match. Adding "北京" cuts the two groups to one, and adding a third
            // keyword leaves none.
            Assert.Equal(new long[] { 23456789, 23499999 }, Groups("电商"));
            Assert.Equal(new long[] { 23499999 }, Groups("北京 电商"));
            Assert.Empty(Groups("北京 电商 游戏"));

            List<string> Progress = new List<string>();
            TGroupSearchMag Mag = new TGroupSearchMag { Tables = UserCenter.GetTable() };
            Mag.SetProgress += (Max, Value) => Progress.Add(Max + "/" + Value);
            RunToEnd(Mag, () => Mag.Search(new TGroupSearchMag.TGroupSearchSetting { KeyWord = "北京", BigKind = -1, SmallKind = -1 }));
            // There is one progress call per table, with Max 4 and Value counting up from 1 to 4.
            Assert.Equal(new[] { "4/1", "4/2", "4/3", "4/4" }, Progress);
        }

        [Fact]
        public void RangeChoosesNameInfoOrEither()
        {
            Assert.Equal(new long[] { 23456789, 23480000, 34500003 }, Groups("交流", Range: 1));
            Assert.Equal(new long[] { 12345678, 12399999, 12400002, 34500001, 34500003 }, Groups("交流", Range: 2));
            // This is the union of the two lines above. 34500003 matches under both ranges but is
            // listed once.
            Assert.Equal(new long[] { 12345678, 12399999, 12400002, 23456789, 23480000, 34500001, 34500003 }, Groups("交流"));
            Assert.Equal(new long[] { 12345678 }, Groups("北京 同学"));
            // Both keywords match 12345678 under Range 0, but not under Range 1 alone.
            Assert.Empty(Groups("北京 同学", Range: 1));
        }

        [Fact]
        public void ClassesAndMemberCountNarrowTheSearch()
        {
            Assert.Equal(new long[] { 23456789, 23480000, 34500003 }, Groups("交流", BigKind: 3));
            Assert.Equal(new long[] { 23480000, 34500003 }, Groups("交流", BigKind: 3, SmallKind: 32));
            // The higher Mast value keeps fewer groups: 150 leaves three and 260 leaves one.
            Assert.Equal(new long[] { 12345678, 12400002, 34500003 }, Groups("交流", Mast: 150));
            Assert.Equal(new long[] { 12345678 }, Groups("交流", Mast: 260));
        }

        [Fact]
        public void MemberConditionsFilterGenderAgeAndRole()
        {
            long[] Two = { 12345678, 12400001 };
            // Members are not merged across groups, so 10002 appears once for each of the two
            // groups, giving 9 entries in all.
            Assert.Equal(new long[] { 10001, 10002, 10003, 10004, 10005, 10010, 10011, 10012, 10002 }, Members(Condition(), GroupNums: Two));
            Assert.Equal(new long[] { 10001, 10003, 10010, 10012 }, Members(Condition(Gender: GenderEnum.男), GroupNums: Two));
            Assert.Equal(new long[] { 10002, 10003, 10011, 10002 }, Members(Condition(StartAge: 20, EndAge: 28), GroupNums: Two));
            Assert.Equal(new long[] { 10004, 10005, 10010, 10011, 10012 }, Members(Condition(EndAge: 20), GroupNums: Two));
            Assert.Equal(new long[] { 10003, 10004, 10005, 10011, 10012, 10002 }, Members(Condition(Founder: false, Administrator: false), GroupNums: Two));
            // Founders only gives one member per group.
            Assert.Equal(new long[] { 10001, 10010 }, Members(Condition(Administrator: false, Member: false), GroupNums: Two));
            TQQSearchMag.TQQSearchParameter All = Condition(Gender: GenderEnum.女, Founder: false);
            // SearchAll overrides the gender and founder settings, so the count matches the
            // unfiltered 9.
            All.SearchAll = true;
            Assert.Equal(9, Members(All, GroupNums: Two).Count);
        }

        [Fact]
        public void UnpaidAccountsGetTheMembersOfTheFirstTenGroupsOnly()
        {
            long[] Twelve = { 12345678, 12350001, 12399999, 12400001, 12400002, 23456789, 23456790, 23480000, 23499999, 34500001, 34500002, 34500003 };
            TQQSearchMag.TQQSearchParameter All = new TQQSearchMag.TQQSearchParameter { SearchAll = true };
            List<long> Unpaid = Members(All, UserTypeEnum.普通用户, Twelve);
            // An ordinary user gets the dialog before any members are reported.
            Assert.Equal(-1, Unpaid[0]);
            Assert.DoesNotContain(10022, Unpaid);
            Assert.DoesNotContain(10023, Unpaid);
            Assert.Contains(10020, Unpaid);
            List<long> Paid = Members(All, UserTypeEnum.付费会员, Twelve);
            Assert.DoesNotContain(-1, Paid);
            Assert.Contains(10022, Paid);
            Assert.Contains(10023, Paid);
        }
    }
}
