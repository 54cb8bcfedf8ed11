/*
 * Stand-in for UserCenter of the maker's shared library bfbqf and the user-centre server behind it
 * (not available here). It answers from the plain-text server data in the ServerData folder beside
 * the program: accounts, group classes, groups, members, the keyword ranking and complaints.
 * Test/Test, the trial that TLogin uses, signs in as 试用用户 for five minutes; stored accounts sign
 * in as 普通用户 with their stored expiry; 付费会员 is never answered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace bfbqf
{
    public static class UserCenter
    {
        public enum UserTypeEnum
        {
            试用用户 = 0, Try = 0, testing = 0,
            普通用户 = 1, Regist = 1, free = 1,
            付费会员 = 2, cost = 2
        }

        public enum GenderEnum { 男, 女, 未知 }

        public enum AuthEnum { 群主, 管理员, 成员 }

        public class TUserInfo
        {
            public int uid;
            public string UserName;
            public string Password;
            public UserTypeEnum UserType;
            public DateTime ExpTime;

            internal TUserInfo Copy()
            {
                return (TUserInfo)MemberwiseClone();
            }
        }

        public class TClass
        {
            public int ID;
            public string Name;
            public int Superiors;
        }

        public class TGroup
        {
            public bool Selected;
            public long Num;
            public string Name;
            public string Info;
            public int Mast;
        }

        public class TQQ
        {
            public long Num;
            public string Nick;
            public GenderEnum Gender;
            public int Age;
            public long GroupNum;
            public AuthEnum Auth;
        }

        // The trial account's user name and password
        private const string TryAccount = "Test";

        // Signed-in sessions by uid
        private static readonly Dictionary<int, TUserInfo> Sessions = new Dictionary<int, TUserInfo>();
        private static int LastUid = 0;

        /// <summary>
        /// Rows of ServerData/Name.txt, split on tabs; blank lines and lines starting with # skipped.
        /// </summary>
        internal static List<string[]> ReadData(string Name)
        {
            List<string[]> Rows = new List<string[]>();
            foreach (string Line in File.ReadAllLines(DataFile(Name), Encoding.UTF8))
            {
                if (Line.Trim().Length > 0 && !Line.StartsWith("#")) Rows.Add(Line.Split('\t'));
            }
            return Rows;
        }

        private static string DataFile(string Name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData", Name + ".txt");
        }

        /// <summary>
        /// The account these credentials sign in as, or null.
        /// </summary>
        internal static TUserInfo Verify(string UserName, string Password)
        {
            if (UserName == TryAccount && Password == TryAccount)
                return new TUserInfo { UserName = UserName, Password = Password, UserType = UserTypeEnum.试用用户, ExpTime = DateTime.Now.AddMinutes(5) };
            foreach (string[] Row in ReadData("accounts"))
            {
                if (Row[0] == UserName && Row[1] == Password)
                    return new TUserInfo { UserName = UserName, Password = Password, UserType = UserTypeEnum.普通用户, ExpTime = DateTime.Parse(Row[2]) };
            }
            return null;
        }

        public static string Login(string UserName, string Password, out TUserInfo UserInfo)
        {
            UserInfo = Verify(UserName, Password);
            if (UserInfo == null) return "UserName or Password Error";
            lock (Sessions)
            {
                UserInfo.uid = ++LastUid;
                Sessions[UserInfo.uid] = UserInfo.Copy();
            }
            return "Success";
        }

        /// <summary>
        /// The launcher's sign-in; answers as Login.
        /// </summary>
        public static string Login_RWX(string UserName, string Password, ref TUserInfo UserInfo)
        {
            TUserInfo Info;
            string Result = Login(UserName, Password, out Info);
            if (Info != null) UserInfo = Info;
            return Result;
        }

        /// <summary>
        /// Checks a signed-in session against the account store and returns its current type and
        /// expiry. The trial keeps the expiry it got at sign-in.
        /// </summary>
        public static string Check(int uid, string Password, out TUserInfo UserInfo)
        {
            UserInfo = null;
            lock (Sessions)
            {
                TUserInfo Session;
                if (!Sessions.TryGetValue(uid, out Session)) return "Not Find UID";
                if (Session.UserType != UserTypeEnum.试用用户)
                {
                    TUserInfo Stored = Verify(Session.UserName, Password);
                    if (Stored == null) return "Password Error";
                    Session.UserType = Stored.UserType;
                    Session.ExpTime = Stored.ExpTime;
                }
                else if (Session.Password != Password) return "Password Error";
                UserInfo = Session.Copy();
                return "Success";
            }
        }

        public static string Check_RWX(int uid, string Password, out TUserInfo UserInfo)
        {
            return Check(uid, Password, out UserInfo);
        }

        /// <summary>
        /// Ends a session.
        /// </summary>
        public static void Out(int uid)
        {
            lock (Sessions) Sessions.Remove(uid);
        }

        public static void Out_RWX(int uid)
        {
            Out(uid);
        }

        /// <summary>
        /// The group tables: each group number / 100000.
        /// </summary>
        public static List<int> GetTable()
        {
            List<int> Tables = new List<int>();
            foreach (string[] Row in ReadData("groups"))
            {
                int Table = (int)(long.Parse(Row[0]) / 100000);
                if (!Tables.Contains(Table)) Tables.Add(Table);
            }
            Tables.Sort();
            return Tables;
        }

        public static List<TClass> GetClass()
        {
            return ReadData("classes").ConvertAll(Row => new TClass { ID = int.Parse(Row[0]), Name = Row[1], Superiors = int.Parse(Row[2]) });
        }

        /// <summary>
        /// The groups of one table that hold every keyword in the name (Range 1), the info (Range 2)
        /// or either (Range 0), lie in the big and small class (-1: any) and have more than Mast
        /// members.
        /// </summary>
        public static List<TGroup> SearchGroup(int Table, string[] KeyWords, int BigKind, int SmallKind, int Mast, int Range)
        {
            List<TGroup> Found = new List<TGroup>();
            foreach (string[] Row in ReadData("groups"))
            {
                long Num = long.Parse(Row[0]);
                string Text = Range == 1 ? Row[1] : Range == 2 ? Row[2] : Row[1] + "\n" + Row[2];
                if (Num / 100000 == Table
                    && Array.TrueForAll(KeyWords, KeyWord => Text.Contains(KeyWord))
                    && (BigKind == -1 || int.Parse(Row[4]) == BigKind)
                    && (SmallKind == -1 || int.Parse(Row[5]) == SmallKind)
                    && int.Parse(Row[3]) > Mast)
                    Found.Add(new TGroup { Num = Num, Name = Row[1], Info = Row[2], Mast = int.Parse(Row[3]) });
            }
            return Found;
        }

        /// <summary>
        /// The members of one group.
        /// </summary>
        public static List<TQQ> GetQQ(long GroupNum)
        {
            List<TQQ> Members = new List<TQQ>();
            foreach (string[] Row in ReadData("members"))
            {
                if (long.Parse(Row[4]) == GroupNum)
                    Members.Add(new TQQ
                    {
                        Num = long.Parse(Row[0]),
                        Nick = Row[1],
                        Gender = (GenderEnum)Enum.Parse(typeof(GenderEnum), Row[2]),
                        Age = int.Parse(Row[3]),
                        GroupNum = GroupNum,
                        Auth = (AuthEnum)Enum.Parse(typeof(AuthEnum), Row[5])
                    });
            }
            return Members;
        }

        /// <summary>
        /// The searched keywords with how often each was searched, in stored order.
        /// </summary>
        public static List<KeyValuePair<string, int>> GetKeywordTop()
        {
            return ReadData("keywords").ConvertAll(Row => new KeyValuePair<string, int>(Row[0], int.Parse(Row[1])));
        }

        /// <summary>
        /// Keeps a complaint or suggestion; false when it can't be stored.
        /// </summary>
        public static bool AddComplaint(string Text)
        {
            try
            {
                File.AppendAllText(DataFile("complaints"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + Text.Replace("\r", "").Replace("\n", "\\n") + "\n", Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
