/*
 * Carries one recorded work session as plain settable values. These cover the user and task, the
 * session length and file name, save time, status, a screenshot as bytes, input counts, and
 * company and project labels. No member validates or derives anything, so each value is exactly
 * what a caller last assigned. Unset members read as 0, false, null or DateTime.MinValue.
 */
using System;

namespace WelviTec.CustomClasses {
    public class ccSession {
        private int _session_id;
        private int _user_id;
        private int _task_id;
        private int _session_time;
        private string _file_name;
        private string _task_comment;
        private string _task_desc;
        private DateTime _saved_on;
        private int _status;
        private byte[] _screenshot;
        private bool _is_manual;
        /// <summary>
        /// CompanyID through ProjectTitle are public fields, not properties, so code that reflects
        /// over properties alone will not see them.
        /// </summary>
        public int CompanyID;
        public int ProjectID;
        public string CompanyName;
        public string ProjectTitle;

        public int SessionID {
            get => _session_id; set => _session_id = value;
        }

        public int UserID {
            get => _user_id; set => _user_id = value;
        }

        public int SessionTime {
            get => _session_time; set => _session_time = value;
        }

        public string FileName {
            get => _file_name; set => _file_name = value;
        }

        public DateTime SessionSavedOn {
            get => _saved_on; set => _saved_on = value;
        }

        public int TaskID {
            get { return _task_id; }
            set { _task_id = value; }
        }

        public string TaskComments {
            get { return _task_comment; }
            set { _task_comment = value; }
        }

        public int Status {
            get => _status; set => _status = value;
        }

        /// <summary>
        /// The setter keeps the array reference it is given, so later changes to that array show
        /// through this property.
        /// </summary>
        public byte[] Screenshot {
            get { return _screenshot; }
            set { _screenshot = value; }
        }

        public bool IsManual {
            get { return _is_manual; }
            set { _is_manual = value; }
        }

        /// <summary>
        /// The input counters are plain ints with no bound, so incrementing one past int.MaxValue
        /// wraps to a negative value in unchecked code.
        /// </summary>
        private int _KeyPressed;
        private int _MouseLeftClicks;
        private int _MouseRightClicks;
        private int _MouseWheel;

        public int MouseLeftClicks { get { return _MouseLeftClicks; } set { _MouseLeftClicks = value; } }
        public int MouseWheel { get { return _MouseWheel; } set { _MouseWheel = value; } }
        public int MouseRightClicks { get { return _MouseRightClicks; } set { _MouseRightClicks = value; } }
        public int KeyPressedCount { get { return _KeyPressed; } set { _KeyPressed = value; } }
        public string TaskDesc { get { return _task_desc; } set { _task_desc = value; } }
        public bool IsCurrentScreenshot;

        /// <summary>
        /// The offset is kept as free text, and nothing here parses or checks its format.
        /// </summary>
        public string TimezoneOffset;
    };
}
