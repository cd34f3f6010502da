/*
 * Holds one project record that ties a project id to company and user ids, with a title and update
 * time.
 */
using System;

namespace WelviTec.CustomClasses {
    public class ccProject {
        public int ProjectID { get; set; }

        public int CompanyID { get; set; }

        public int UserID { get; set; }
        
        public string ProjectTitle { get; set; }

        public DateTime LastUpdatedOn { get; set; }
    };
}
