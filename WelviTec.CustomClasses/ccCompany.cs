/*
 * Holds one company record: its ids, title, last update time, and the logo as raw bytes.
 */
using System;

namespace WelviTec.CustomClasses {
    public class ccCompany {
        public int CompanyID { get; set; }

        public int UserID { get; set; }

        public string CompanyTitle { get; set; }

        public DateTime LastUpdatedOn { get; set; }

        public byte[] Logo;
    };
}
