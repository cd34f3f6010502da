/*
 * Integration tests that drive Handler against the MySQL database named by WELVITEC_DB, or else
 * the same local default DALConnection uses. The constructor runs before each test and inserts
 * fresh rows under a unique user name, so no two tests share rows. The last test points the
 * connection at an unreachable port and checks both the false result and the new error-log line.
 */
using Dapper;
using MySqlConnector;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using WelviTec.Controller;
using WelviTec.CustomClasses;
using Xunit;

namespace WelviTec.Tests
{
    // One class, so xunit runs its tests one after another and the change of WELVITEC_DB races none.
    // Each test has its own user with a default company Acme, its project Website and that project's task Design.
    public class HandlerTests
    {
        private readonly Handler objHandler = new Handler();
        /// <summary>
        /// A GUID in "N" form gives each test instance its own user name, so a login can only match
        /// this test's user.
        /// </summary>
        private readonly string strUserName = "user" + Guid.NewGuid().ToString("N");
        private readonly ccUser objUser = new ccUser();
        private readonly int intProjectID, intTaskID;

        public HandlerTests()
        {
            // The order is required: the company needs the new UserID, the user then gets that
            // CompanyID as its default, and the project and task need the IDs made before them.
            // The UPDATE's return value is unused.
            objUser.UserID = Insert("INSERT INTO users (UserName, UserPassword, FullName) VALUES (@strUserName, 'Secret', 'Test')", new { strUserName });
            objUser.CompanyID = Insert("INSERT INTO companies (UserID, CompanyTitle, Logo) VALUES (@UserID, 'Acme', x'0102')", objUser);
            Insert("UPDATE users SET CompanyID = @CompanyID WHERE UserID = @UserID", objUser);
            intProjectID = Insert("INSERT INTO projects (CompanyID, UserID, ProjectTitle) VALUES (@CompanyID, @UserID, 'Website')", objUser);
            intTaskID = Insert("INSERT INTO tasks (CompanyID, ProjectID, UserID, TaskTitle) VALUES (@CompanyID, @intProjectID, @UserID, 'Design')", new { objUser.CompanyID, intProjectID, objUser.UserID });
        }

        /// <summary>
        /// Sends the statement and LAST_INSERT_ID in one command on one connection, because that ID
        /// is tracked per connection. The result is the key generated by the last INSERT.
        /// </summary>
        private static int Insert(string _Sql, object _Param)
        {
            using (var objConnection = new MySqlConnection(Environment.GetEnvironmentVariable("WELVITEC_DB") ?? "Server=localhost;Database=welvitec;User ID=welvitec;Password=welvitec"))
            {
                return objConnection.ExecuteScalar<int>(_Sql + "; SELECT LAST_INSERT_ID();", _Param);
            }
        }

        /// <summary>
        /// A negative _CompanyID, which is the default -1, means the user's own company. Zero or
        /// any other value stores that company instead.
        /// </summary>
        private ccSession NewSession(DateTime _SavedOn, int _Seconds, int _CompanyID = -1)
        {
            return new ccSession { UserID = objUser.UserID, CompanyID = _CompanyID < 0 ? objUser.CompanyID : _CompanyID, ProjectID = intProjectID, TaskID = intTaskID, SessionTime = _Seconds, SessionSavedOn = _SavedOn };
        }

        /// <summary>
        /// Returns the last line of the error log file under the application-data folder, where the
        /// failure test expects a new entry.
        /// </summary>
        private static string LastErrorLine()
        {
            return File.ReadLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValtavexTeam", "error.txt")).Last();
        }

        [Fact]
        public async Task UserLogin_ReturnsTheUserRow_AndRefusesAWrongPassword()
        {
            ccUser objLogin = await objHandler.UserLoginAsync(strUserName, "Secret");
            Assert.Equal((true, objUser.UserID, objUser.CompanyID, "Test"), (objLogin.LoginStatus, objLogin.UserID, objLogin.CompanyID, objLogin.FullName));
            // Passwords must match exactly, so the lower-case variant fails with the fixed message
            // and LoginStatus false.
            objLogin = objHandler.UserLogin(strUserName, "secret");
            Assert.Equal((false, "The user name or password is wrong."), (objLogin.LoginStatus, objLogin.Message));
        }

        [Fact]
        public void ResetPassword_ChangesItOnlyWithTheRightOldPassword()
        {
            // A wrong old password must change nothing. After the right one, only the new password
            // logs in.
            ccUser objResult = objHandler.ResetPassword(strUserName, "Wrong", "New");
            Assert.Equal((false, "The old password is wrong."), (objResult.LoginStatus, objResult.Message));
            objResult = objHandler.ResetPassword(strUserName, "Secret", "New");
            Assert.Equal((true, "The password was changed."), (objResult.LoginStatus, objResult.Message));
            Assert.True(objHandler.UserLogin(strUserName, "New").LoginStatus);
            Assert.False(objHandler.UserLogin(strUserName, "Secret").LoginStatus);
        }

        [Fact]
        public void GetCompaniesProjectsTasks_ListWhatIsAssignedToTheUser()
        {
            // Adds decoy rows: a company of user 0, a project of another user, a project in
            // company 0 and a task in project 0. Each Single then shows those rows are filtered
            // out.
            Insert("INSERT INTO companies (UserID, CompanyTitle) VALUES (0, 'Other'); INSERT INTO projects (CompanyID, UserID, ProjectTitle) VALUES (@CompanyID, 0, 'Other'), (0, @UserID, 'Other');" +
                " INSERT INTO tasks (CompanyID, ProjectID, UserID, TaskTitle) VALUES (@CompanyID, 0, @UserID, 'Other')", objUser);
            ccCompany objCompany = Assert.Single(objHandler.GetCompanies(objUser.UserID));
            Assert.Equal(("Acme", "AQI="), (objCompany.CompanyTitle, Convert.ToBase64String(objCompany.Logo)));
            Assert.Equal(intProjectID, Assert.Single(objHandler.GetProjects(objUser, objUser.CompanyID)).ProjectID);
            Assert.Equal(intTaskID, Assert.Single(objHandler.GetTasks(objUser.UserID, objUser.CompanyID, intProjectID)).TaskID);
        }

        [Fact]
        public async Task SaveSession_StoresEveryMember()
        {
            // Every member gets a non-default value, so any member that is not stored and read
            // back makes the JSON differ.
            ccSession objSession = NewSession(new DateTime(2026, 3, 4, 10, 20, 30), 600);
            objSession.Screenshot = new byte[] { 7, 8 };
            (objSession.FileName, objSession.TaskComments, objSession.TimezoneOffset, objSession.IsManual, objSession.Status) = ("a.jpg", "Done", "+05:30", true, 2);
            (objSession.MouseLeftClicks, objSession.MouseRightClicks, objSession.MouseWheel, objSession.KeyPressedCount) = (1, 2, 3, 4);
            Assert.True(await objHandler.SaveSession(objSession));
            ccSession objStored = Assert.Single(await objHandler.GetUserSessions(objUser, objSession.SessionSavedOn, objSession.SessionSavedOn));
            // Clearing the database-assigned ID and the joined names leaves only what was written.
            // IncludeFields also serialises the public fields.
            objStored.SessionID = 0;
            objStored.CompanyName = objStored.ProjectTitle = objStored.TaskDesc = null;
            var objOptions = new JsonSerializerOptions { IncludeFields = true };
            Assert.Equal(JsonSerializer.Serialize(objSession, objOptions), JsonSerializer.Serialize(objStored, objOptions));
        }

        [Fact]
        public async Task GetUserSessions_ListsTheDaysBetweenTheDatesOldestFirst()
        {
            DateTime datDay = new DateTime(2026, 5, 10);
            ccSession objOtherUser = NewSession(datDay, 60);
            objOtherUser.UserID = 0;
            // The sessions fall one second before the range, on the first and last days, on the
            // day after the range, and under user 0. They are saved out of order to test the sort.
            foreach (ccSession objSession in new[] { NewSession(datDay.AddDays(2).AddHours(23), 60), NewSession(datDay.AddHours(9), 60), NewSession(datDay.AddSeconds(-1), 60), NewSession(datDay.AddDays(3), 60), objOtherUser })
            {
                Assert.True(await objHandler.SaveSession(objSession));
            }
            var objList = await objHandler.GetUserSessions(objUser, datDay, datDay.AddDays(2));
            // Only this user's two in-range sessions remain, oldest first. 23:00 on the last day
            // counts because whole dates are compared.
            Assert.Equal(new[] { datDay.AddHours(9), datDay.AddDays(2).AddHours(23) }, objList.Select(objSession => objSession.SessionSavedOn));
            Assert.All(objList, objSession => Assert.Equal(("Acme", "Website", "Design"), (objSession.CompanyName, objSession.ProjectTitle, objSession.TaskDesc)));
        }

        [Fact]
        public async Task DeleteSession_RemovesTheRowAndItsScreenshot_AndRefusesAMissingOne()
        {
            DateTime datSaved = new DateTime(2026, 6, 1);
            Assert.True(await objHandler.SaveSession(NewSession(datSaved, 60)));
            int intSessionID = Assert.Single(await objHandler.GetUserSessions(objUser, datSaved, datSaved)).SessionID;
            // A temporary file stands in for the screenshot and must be removed along with the
            // row. A second delete of the same ID affects no row and returns false.
            string strFile = Path.GetTempFileName();
            Assert.True(await objHandler.DeleteSession(intSessionID, strFile));
            Assert.False(File.Exists(strFile));
            Assert.Empty(await objHandler.GetUserSessions(objUser, datSaved, datSaved));
            Assert.False(await objHandler.DeleteSession(intSessionID));
        }

        [Fact]
        public async Task GetSessionLockedTime_SumsTodayAndThisWeekAtTheOffset()
        {
            // Today is taken at UTC+14, the offset later passed to the query, so the test and the
            // database agree on the date. (DayOfWeek + 6) % 7 counts days back to Monday: Sunday
            // gives 6 and Monday gives 0.
            DateTime datToday = DateTime.UtcNow.AddHours(14).Date;
            DateTime datMonday = datToday.AddDays(-(((int)datToday.DayOfWeek + 6) % 7));
            // Only the 300 s late today and the 100 s at Monday midnight fall in the week. The
            // second before Monday, tomorrow's session and the company-0 session are excluded.
            foreach (ccSession objSession in new[] { NewSession(datToday.AddHours(23), 300), NewSession(datMonday, 100), NewSession(datMonday.AddSeconds(-1), 1000), NewSession(datToday.AddDays(1), 20), NewSession(datToday, 50, 0) })
            {
                Assert.True(await objHandler.SaveSession(objSession));
            }
            ccSessionTime objTime = objHandler.GetSessionLockedTime(objUser.UserID, objUser.CompanyID, "+14:00");
            // Today's total also includes the Monday session only when today is Monday, which
            // gives 400 instead of 300.
            Assert.Equal((datMonday == datToday ? 400 : 300, 400), (objTime.TodayTime, objTime.WeekTime));
        }

        [Fact]
        public void TestString_GivesTheVersion()
        {
            Assert.Equal("Version 1.0.0.5", objHandler.TestString());
        }

        [Fact]
        public async Task SaveSession_DatabaseUnreachable_ReturnsFalseAndErrorLogGetsALine()
        {
            // The old value is restored in finally, even when the assert throws, so later tests
            // reach the real database. Port 1 makes the connection fail.
            string strOldDb = Environment.GetEnvironmentVariable("WELVITEC_DB");
            Environment.SetEnvironmentVariable("WELVITEC_DB", "Server=localhost;Port=1;Database=welvitec;User ID=welvitec;Password=welvitec");
            try
            {
                Assert.False(await objHandler.SaveSession(NewSession(DateTime.Now, 60)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("WELVITEC_DB", strOldDb);
            }
            // DALConnection.Run logs the failing method's name, so the log's last line must
            // contain it.
            Assert.Contains(": DALSession.PushSessionToServer - ", LastErrorLine());
        }
    }
}
