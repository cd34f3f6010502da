/*
 * Routes the application's user, company, project, task and session requests to one data access
 * object per area, held for the life of each instance. Every public method passes its arguments
 * straight to the matching data access call and returns that call's result without checking or
 * changing it, so any null, empty list or failure comes from the data layer. Most lookups come in
 * a blocking and an awaitable form that reach separate data access methods. No call order is
 * needed beyond constructing the instance, since no method here changes shared state.
 */
using WelviTec.CustomClasses;
using WelviTec.DAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelviTec.Controller
{
    public class Handler
    {
        private DALUsers objUserDAL;
        private DALCompany objCompanyDAL;
        private DALProject objProjectDAL;
        private DALTasks objTaskDAL;
        private DALSession objSessionDAL;

        /// <summary>
        /// Creates all five data access objects at once, so every later call on this instance
        /// reuses the same ones; none is replaced afterwards.
        /// </summary>
        public Handler()
        {
            objUserDAL = new DALUsers();
            objCompanyDAL = new DALCompany();
            objProjectDAL = new DALProject();
            objTaskDAL = new DALTasks();
            objSessionDAL = new DALSession();
        }

        /// <summary>
        /// Awaits the data layer's push of the session and hands back its success flag unchanged;
        /// it sits outside the session region but uses the same session data object.
        /// </summary>
        public async Task<bool> SaveSession(ccSession objSession)
        {
            return await objSessionDAL.PushSessionToServer(objSession);
        }

        #region "Session"

        public async Task<List<ccSession>> GetUserSessions(ccUser _objUser, DateTime _Date1, DateTime _Date2)
        {
            var objResult = await objSessionDAL.GetUserSessions(_objUser, _Date1, _Date2);

            return objResult;
        }

        /// <summary>
        /// When the caller gives no file name, the default is forwarded as is, so how a missing
        /// file name is handled rests with the data layer.
        /// </summary>
        public async Task<bool> DeleteSession(int _SessionID, string _FileName = "")
        {
            bool objResult = await objSessionDAL.DeleteSessionFromDb(_SessionID, _FileName);

            return objResult;
        }

        #region "Sync"

        /// <summary>
        /// Synchronous, unlike the other session calls; the offset text is passed through
        /// uninterpreted.
        /// </summary>
        public ccSessionTime GetSessionLockedTime(int _UserID, int _CompanyID, string _Offset)
        {
            var objResult = objSessionDAL.GetLockedTime(_UserID, _CompanyID, _Offset);
            return objResult;
        }
        #endregion

        #endregion

        #region "USER"
        /// <summary>
        /// Blocking login check; UserLoginAsync below calls a different data access method rather
        /// than wrapping this one.
        /// </summary>
        public ccUser UserLogin(string _UserName, string _UserPassword)
        {
            var objUser = objUserDAL.CheckLogin(_UserName, _UserPassword);
            return objUser;
        }

        public async Task<ccUser> UserLoginAsync(string _UserName, string _UserPassword)
        {
            var objUser = await objUserDAL.UserLoginAsync(_UserName, _UserPassword);

            return objUser;
        }

        /// <summary>
        /// Change Password
        /// </summary>
        public ccUser ResetPassword(string _UserName, string _OldPassword, string _NewPassword)
        {
            // Passes both passwords through; whether the old one is verified is left to the data
            // layer.
            var objUser = objUserDAL.ResetPassword(_UserName, _OldPassword, _NewPassword);
            return objUser;
        }
        #endregion

        #region "PROJECT"
        public List<ccProject> GetProjects(ccUser _objUser, int _DefCompanyID)
        {
            var objProjects = objProjectDAL.GetProjects(_objUser, _DefCompanyID);
            return objProjects;
        }

        public async Task<List<ccProject>> GetProjectsaAync(ccUser _objUser, int _DefCompanyID)
        {
            var objProjects = await objProjectDAL.GetProjectsAsync(_objUser, _DefCompanyID);

            return objProjects;
        }
        #endregion

        #region "TASKS"
        public List<ccTask> GetTasks(int _UserID, int _DefCompanyID, int _ProjectID)
        {
            var objTasks = objTaskDAL.GetTasks(_UserID, _DefCompanyID, _ProjectID);
            return objTasks;
        }

        public async Task<List<ccTask>> GetTasksAsync(int _UserID, int _DefCompanyID, int _ProjectID)
        {
            var objList = await objTaskDAL.GetTasksAsync(_UserID, _DefCompanyID, _ProjectID);

            return objList;
        }

        #endregion

        #region "Company"

        public List<ccCompany> GetCompanies(int _UserID)
        {
            var objCompanies = objCompanyDAL.GetCompanies(_UserID);
            return objCompanies;
        }

        public async Task<List<ccCompany>> GetCompaniesAsync(int _UserID)
        {
            var objCompanies = await objCompanyDAL.GetCompaniesAsync(_UserID);

            return objCompanies;
        }
        #endregion

        #region "Support"
        /// <summary>
        /// Returns a fixed literal and touches no data access object.
        /// </summary>
        public string TestString()
        {
            string strVersion = "Version 1.0.0.5";
            return strVersion;
        }
        #endregion

    } //------------------ END OF CLASS ---------------

} //--------------- END OF NAMESPACE -------------
