/*
 * Stand-in for the vendor's service library RWXComLibrary (not available here). Started with the
 * arguments "UserName Password" the program runs in launcher mode (China): a heartbeat checks that
 * account against the account store every given number of seconds and raises LoginOut when its
 * password no longer matches or its expiry has passed. Without arguments it runs standalone
 * (WorldWide). OEM values and announcements come from the ServerData folder.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using bfbqf;
using RWXComLibrary.Enumeration;
using RWXComLibrary.Service;

namespace RWXComLibrary.Enumeration
{
    public enum EnumerationServerLoc { China = 0, ServerLocWaiWang = 0, WorldWide = 1 }

    public enum EnumerationOutCauses { ExpireTime, NetError, Password }
}

namespace RWXComLibrary.Service
{
    public class AnnounceItem
    {
        public string Context;
        public string Url;
    }
}

namespace RWXComLibrary
{
    public delegate void DLoginOut(EnumerationOutCauses OutCode);

    public class RWXCom
    {
        public EnumerationServerLoc ServiceLoc = EnumerationServerLoc.WorldWide;
        public string UserName = "";
        public string Password = "";
        public List<AnnounceItem> Announces_NoPop = new List<AnnounceItem>();
        public List<AnnounceItem> Announce_Pop = new List<AnnounceItem>();
        public event DLoginOut LoginOut;

        private string OEM = "";
        private Timer Heartbeat;

        public void Init(string[] Args, int SoftId, string OEM, int Seconds)
        {
            this.OEM = OEM.Trim();
            if (Args != null && Args.Length >= 2)
            {
                ServiceLoc = EnumerationServerLoc.China;
                UserName = Args[0];
                Password = Args[1];
                Heartbeat = new Timer(Beat, null, Seconds * 1000, Seconds * 1000);
            }
            else
            {
                ServiceLoc = EnumerationServerLoc.WorldWide;
            }
            // 公告：是否弹出 内容 链接
            Announces_NoPop.Clear();
            Announce_Pop.Clear();
            foreach (string[] Row in UserCenter.ReadData("announcements"))
            {
                AnnounceItem Item = new AnnounceItem { Context = Row[1], Url = Row[2] };
                if (Row[0] == "1") Announce_Pop.Add(Item); else Announces_NoPop.Add(Item);
            }
        }

        /// <summary>
        /// The OEM value of this key (case-insensitive), or "".
        /// </summary>
        public string GetOEM(string Key)
        {
            foreach (string[] Row in UserCenter.ReadData("oem"))
            {
                if (Row[0] == OEM && string.Equals(Row[1], Key, StringComparison.OrdinalIgnoreCase)) return Row[2];
            }
            return "";
        }

        private void Beat(object State)
        {
            UserCenter.TUserInfo Account = UserCenter.Verify(UserName, Password);
            if (Account != null && Account.ExpTime > DateTime.Now) return;
            Heartbeat.Dispose();
            LoginOut?.Invoke(Account == null ? EnumerationOutCauses.Password : EnumerationOutCauses.ExpireTime);
        }
    }
}
