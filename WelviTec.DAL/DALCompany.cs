/*
 * Reads a user's companies, ordered by CompanyID, through DALConnection.Run. A database error is
 * logged there and gives an empty list. The async form runs the same call on a pool thread.
 */
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelviTec.CustomClasses;

namespace WelviTec.DAL
{
    public class DALCompany
    {
        public List<ccCompany> GetCompanies(int _UserID)
        {
            return DALConnection.Run("DALCompany.GetCompanies",
                objConnection => objConnection.Query<ccCompany>("SELECT * FROM companies WHERE UserID = @_UserID ORDER BY CompanyID", new { _UserID }).ToList(),
                strMessage => new List<ccCompany>());
        }

        public Task<List<ccCompany>> GetCompaniesAsync(int _UserID)
        {
            return Task.Run(() => GetCompanies(_UserID));
        }
    }
}
