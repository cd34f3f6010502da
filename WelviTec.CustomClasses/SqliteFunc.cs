/*
 * An internal class with no state, only an empty constructor.
 */
namespace WelviTec.CustomClasses {
    class SqliteFunc {
        public SqliteFunc() {
        }
    }
}
