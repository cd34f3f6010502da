/*
 * Checks a user name and password pair and changes a password, both against the users table
 * through DALConnection.Run. On success each method returns the user's row with LoginStatus set to
 * true. Otherwise it returns a new ccUser carrying only a Message: a fixed text, or the exception
 * text when the database fails.
 */
using Dapper;
using System.Threading.Tasks;
using WelviTec.CustomClasses;

namespace WelviTec.DAL
{
    public class DALUsers
    {
        public ccUser CheckLogin(string _UserName, string _UserPassword)
        {
            return DALConnection.Run("DALUsers.CheckLogin", objConnection =>
            {
                var objUser = objConnection.QueryFirstOrDefault<ccUser>("SELECT * FROM users WHERE UserName = @_UserName AND UserPassword = @_UserPassword", new { _UserName, _UserPassword });
                if (objUser == null)
                {
                    return new ccUser { Message = "The user name or password is wrong." };
                }

                objUser.LoginStatus = true;
                return objUser;
            }, strMessage => new ccUser { Message = strMessage });
        }

        public Task<ccUser> UserLoginAsync(string _UserName, string _UserPassword)
        {
            return Task.Run(() => CheckLogin(_UserName, _UserPassword));
        }

        public ccUser ResetPassword(string _UserName, string _OldPassword, string _NewPassword)
        {
            return DALConnection.Run("DALUsers.ResetPassword", objConnection =>
            {
                // The old password is part of the WHERE clause, so zero rows means an unknown user
                // name or a wrong old password, and both give the same message. The row is then
                // read again to return its current values.
                int intRows = objConnection.Execute("UPDATE users SET UserPassword = @_NewPassword WHERE UserName = @_UserName AND UserPassword = @_OldPassword", new { _UserName, _OldPassword, _NewPassword });
                if (intRows == 0)
                {
                    return new ccUser { Message = "The old password is wrong." };
                }

                var objUser = objConnection.QuerySingle<ccUser>("SELECT * FROM users WHERE UserName = @_UserName", new { _UserName });
                objUser.LoginStatus = true;
                objUser.Message = "The password was changed.";
                return objUser;
            }, strMessage => new ccUser { Message = strMessage });
        }
    }
}
