/*
 * Lists a user's projects under one company, ordered by ProjectID, through DALConnection.Run. That
 * method logs any database error and then yields an empty list. GetProjectsAsync only wraps
 * GetProjects in Task.Run.
 */
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelviTec.CustomClasses;

namespace WelviTec.DAL
{
    public class DALProject
    {
        public List<ccProject> GetProjects(ccUser _objUser, int _CompanyID)
        {
            return DALConnection.Run("DALProject.GetProjects",
                objConnection => objConnection.Query<ccProject>("SELECT * FROM projects WHERE UserID = @UserID AND CompanyID = @_CompanyID ORDER BY ProjectID", new { _objUser.UserID, _CompanyID }).ToList(),
                strMessage => new List<ccProject>());
        }

        public Task<List<ccProject>> GetProjectsAsync(ccUser _objUser, int _CompanyID)
        {
            return Task.Run(() => GetProjects(_objUser, _CompanyID));
        }
    }
}
