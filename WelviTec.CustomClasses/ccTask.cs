/*
 * Holds one task assignment: the owner and assigner ids, a status code, company and project ids, a
 * title, and dates for assignment, expected close and close. Values pass straight through the
 * properties with no checks.
 */
using System;

namespace WelviTec.CustomClasses {
    public class ccTask {
        private int _user_id;
        private int _task_id;
        private int _status;
        private int _assigned_by;
        private DateTime _assigned_on;
        /// <summary>
        /// DateTime is a value type, so a close date that was never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _closed_on;
        private DateTime _expected_close_on;
        /// <summary>
        /// CompanyID and ProjectID are public fields, unlike the other members, which go through
        /// properties.
        /// </summary>
        public int CompanyID;
        public int ProjectID;
        private string _TaskTitle;

        public string TaskTitle {
            get { return _TaskTitle; }
            set { _TaskTitle = value; }
        }

        public int UserID {
            get { return _user_id; }
            set { _user_id = value; }
        }

        public int TaskID {
            get { return _task_id; }
            set { _task_id = value; }
        }

        public int Status {
            get { return _status; }
            set { _status = value; }
        }

        public int AssignedBy {
            get { return _assigned_by; }
            set { _assigned_by = value; }
        }

        public DateTime AssignedOn {
            get { return _assigned_on; }
            set { _assigned_on = value; }
        }

        public DateTime ExpectedCloseOn {
            get { return _expected_close_on; }
            set { _expected_close_on = value; }
        }

        public DateTime ClosedOn {
            get { return _closed_on; }
            set { _closed_on = value; }
        }
    };
}
