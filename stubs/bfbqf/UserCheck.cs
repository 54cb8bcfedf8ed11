/*
 * Stand-in for UserCheck of the maker's shared library bfbqf and its user-centre server (not
 * available here): asks the account store of the UserCenter stand-in.
 */
namespace bfbqf.Func
{
    public static class UserCheck
    {
        /// <summary>
        /// True where the account store holds this user name and password.
        /// </summary>
        public static bool LoginCheck(string UserName, string Password, string SoftName)
        {
            return UserCenter.Verify(UserName, Password) != null;
        }
    }
}
