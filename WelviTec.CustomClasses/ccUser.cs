/*
 * Holds one user's account and login state as plain get/set properties over private fields. These
 * cover the id, name, password, full name, two status flags, a message string, today and weekly
 * time totals, and the company id.
 */
namespace WelviTec.CustomClasses {
    public class ccUser {
        private int _user_id;

        private string _user_name;

        private string _user_password;

        private string _full_name;

        /// <summary>
        /// Status and LoginStatus are separate flags, so setting one leaves the other unchanged.
        /// </summary>
        private bool _status;

        private bool _login_status;

        private string _message;

        /// <summary>
        /// LockedTimeToday and LockedTimeWeek read and write _todaySeconds and _weeklySeconds, so
        /// these property names differ from their backing fields.
        /// </summary>
        private int _todaySeconds;

        private int _weeklySeconds;

        private int _company_id;

        public int UserID {
            get => _user_id; set => _user_id = value;
        }

        public string UserName {
            get => _user_name; set => _user_name = value;
        }

        public string Message {
            get => _message; set => _message = value;
        }

        public string UserPassword {
            get => _user_password; set => _user_password = value;
        }

        public string FullName {
            get => _full_name; set => _full_name = value;
        }

        public bool Status {
            get => _status; set => _status = value;
        }

        public bool LoginStatus {
            get => _login_status; set => _login_status = value;
        }

        public int LockedTimeToday {
            get => _todaySeconds; set => _todaySeconds = value;
        }

        public int LockedTimeWeek {
            get => _weeklySeconds; set => _weeklySeconds = value;
        }

        public int CompanyID {
            get => _company_id; set => _company_id = value;
        }
    };
}
