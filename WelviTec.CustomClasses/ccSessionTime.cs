/*
 * Pairs two int time totals, one for today and one for the week.
 */
namespace WelviTec.CustomClasses {
    public class ccSessionTime {
        public int TodayTime;
        public int WeekTime;
    };
}
