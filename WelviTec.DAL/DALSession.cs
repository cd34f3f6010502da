/*
 * Stores, lists, deletes and totals session rows. Each method hands one job to DALConnection.Run,
 * which opens a fresh connection and logs any exception under the given method name. It then
 * returns the fallback: false, an empty list or a new ccSessionTime. Three of the four methods run
 * their blocking Dapper call inside Task.Run, while GetLockedTime runs synchronously.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WelviTec.CustomClasses;

namespace WelviTec.DAL
{
    public class DALSession
    {
        public Task<bool> PushSessionToServer(ccSession _objSession)
        {
            // Dapper reads parameters from properties only, so the public fields are added by hand.
            var objParams = new DynamicParameters(_objSession);
            objParams.Add("CompanyID", _objSession.CompanyID);
            objParams.Add("ProjectID", _objSession.ProjectID);
            objParams.Add("TimezoneOffset", _objSession.TimezoneOffset);

            // The result is true only when exactly one row was inserted. Any other count, or an
            // exception, gives false.
            return Task.Run(() => DALConnection.Run("DALSession.PushSessionToServer",
                objConnection => objConnection.Execute("INSERT INTO sessions (UserID, CompanyID, ProjectID, TaskID, SessionTime, FileName, TaskComments, SessionSavedOn, Status, Screenshot, IsManual, MouseLeftClicks, MouseWheel, MouseRightClicks, KeyPressedCount, TimezoneOffset) " +
                    "VALUES (@UserID, @CompanyID, @ProjectID, @TaskID, @SessionTime, @FileName, @TaskComments, @SessionSavedOn, @Status, @Screenshot, @IsManual, @MouseLeftClicks, @MouseWheel, @MouseRightClicks, @KeyPressedCount, @TimezoneOffset)", objParams) == 1,
                strMessage => false));
        }

        public Task<List<ccSession>> GetUserSessions(ccUser _objUser, DateTime _Date1, DateTime _Date2)
        {
            // The LEFT JOINs keep a session whose company, project or task row is missing; its
            // name columns then come back null. DATE() on both sides makes the range whole days,
            // both inclusive.
            return Task.Run(() => DALConnection.Run("DALSession.GetUserSessions",
                objConnection => objConnection.Query<ccSession>("SELECT s.*, c.CompanyTitle AS CompanyName, p.ProjectTitle, t.TaskTitle AS TaskDesc FROM sessions s " +
                    "LEFT JOIN companies c ON c.CompanyID = s.CompanyID LEFT JOIN projects p ON p.ProjectID = s.ProjectID LEFT JOIN tasks t ON t.TaskID = s.TaskID " +
                    "WHERE s.UserID = @UserID AND DATE(s.SessionSavedOn) BETWEEN DATE(@_Date1) AND DATE(@_Date2) ORDER BY s.SessionSavedOn, s.SessionID", new { _objUser.UserID, _Date1, _Date2 }).ToList(),
                strMessage => new List<ccSession>()));
        }

        public Task<bool> DeleteSessionFromDb(int _SessionID, string _FileName)
        {
            return Task.Run(() => DALConnection.Run("DALSession.DeleteSessionFromDb", objConnection =>
            {
                // The row count is taken before the file is touched, so the file is deleted even
                // when no row matched. If File.Delete throws, Run logs it and returns false,
                // although the row is already gone.
                bool objResult = objConnection.Execute("DELETE FROM sessions WHERE SessionID = @_SessionID", new { _SessionID }) > 0;
                if (!string.IsNullOrEmpty(_FileName) && File.Exists(_FileName))
                {
                    File.Delete(_FileName);
                }

                return objResult;
            }, strMessage => false));
        }

        /// <summary>
        /// Sums the seconds saved today and this week (Monday first), today being the date now at the UTC offset "+HH:MM".
        /// </summary>
        public ccSessionTime GetLockedTime(int _UserID, int _CompanyID, string _Offset)
        {
            // Derived table d computes today once as UTC plus the offset. WEEKDAY returns 0 for
            // Monday, so the range starts on that week's Monday. Example: 20:00 UTC on a Sunday
            // with +05:30 makes today a Monday, so both sums cover only that day. COALESCE turns
            // an empty sum into 0.
            return DALConnection.Run("DALSession.GetLockedTime",
                objConnection => objConnection.QuerySingle<ccSessionTime>("SELECT CAST(COALESCE(SUM(IF(DATE(SessionSavedOn) = d.Today, SessionTime, 0)), 0) AS SIGNED) AS TodayTime, CAST(COALESCE(SUM(SessionTime), 0) AS SIGNED) AS WeekTime " +
                    "FROM sessions, (SELECT DATE(UTC_TIMESTAMP() + INTERVAL @_Offset HOUR_MINUTE) AS Today) d " +
                    "WHERE UserID = @_UserID AND CompanyID = @_CompanyID AND DATE(SessionSavedOn) BETWEEN d.Today - INTERVAL WEEKDAY(d.Today) DAY AND d.Today", new { _UserID, _CompanyID, _Offset }),
                strMessage => new ccSessionTime());
        }
    }
}
