using System;
using System.Linq;
using WelviTec.Controller;
using WelviTec.CustomClasses;

// Logs in with the user name and password given as the two arguments, lists the user's companies, projects and tasks,
// saves a session of 600 seconds on the first task, prints today's and this week's time, then deletes that session.
var objHandler = new Handler();
ccUser objUser = objHandler.UserLogin(args[0], args[1]);
if (!objUser.LoginStatus)
{
    Console.WriteLine(objUser.Message);
    return;
}

objHandler.GetCompanies(objUser.UserID).ForEach(objCompany => Console.WriteLine("Company: " + objCompany.CompanyTitle));
var objProjects = objHandler.GetProjects(objUser, objUser.CompanyID);
objProjects.ForEach(objProject => Console.WriteLine("Project: " + objProject.ProjectTitle));
var objTasks = objHandler.GetTasks(objUser.UserID, objUser.CompanyID, objProjects[0].ProjectID);
objTasks.ForEach(objTask => Console.WriteLine("Task: " + objTask.TaskTitle));

TimeSpan objOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
string strOffset = (objOffset < TimeSpan.Zero ? "-" : "+") + objOffset.ToString(@"hh\:mm");
var objSession = new ccSession { UserID = objUser.UserID, CompanyID = objUser.CompanyID, ProjectID = objProjects[0].ProjectID, TaskID = objTasks[0].TaskID, SessionTime = 600, SessionSavedOn = DateTime.Now, TimezoneOffset = strOffset };
Console.WriteLine(await objHandler.SaveSession(objSession) ? "saved" : "not saved");

ccSessionTime objTime = objHandler.GetSessionLockedTime(objUser.UserID, objUser.CompanyID, strOffset);
Console.WriteLine($"Today: {objTime.TodayTime} s, this week: {objTime.WeekTime} s");
var objSessions = await objHandler.GetUserSessions(objUser, DateTime.Today, DateTime.Today);
objSessions.ForEach(objItem => Console.WriteLine($"Session {objItem.SessionID}: {objItem.SessionSavedOn}, {objItem.SessionTime} s, {objItem.CompanyName} / {objItem.ProjectTitle} / {objItem.TaskDesc}"));
Console.WriteLine("Deleted: " + await objHandler.DeleteSession(objSessions.Last().SessionID));
