/*
 * Lists a user's tasks under one company and project, ordered by TaskID, through
 * DALConnection.Run. A failure is written to the error log and returns an empty list, so an empty
 * result means either no tasks or a failed query. GetTasksAsync only wraps GetTasks in Task.Run.
 */
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelviTec.CustomClasses;

namespace WelviTec.DAL
{
    public class DALTasks
    {
        public List<ccTask> GetTasks(int _UserID, int _CompanyID, int _ProjectID)
        {
            return DALConnection.Run("DALTasks.GetTasks",
                objConnection => objConnection.Query<ccTask>("SELECT * FROM tasks WHERE UserID = @_UserID AND CompanyID = @_CompanyID AND ProjectID = @_ProjectID ORDER BY TaskID", new { _UserID, _CompanyID, _ProjectID }).ToList(),
                strMessage => new List<ccTask>());
        }

        public Task<List<ccTask>> GetTasksAsync(int _UserID, int _CompanyID, int _ProjectID)
        {
            return Task.Run(() => GetTasks(_UserID, _CompanyID, _ProjectID));
        }
    }
}
