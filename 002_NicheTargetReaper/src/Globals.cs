using System.Windows.Forms;

namespace Niche_Target_Reaper
{
    public class Globals
    {
        /// <summary>
        /// const: compiled into callers, who must rebuild after a change.
        /// </summary>
        public const string COMPANY_NAME = "valtevia";
        /// <summary>
        /// Null until assigned; static, so one shared window reference app-wide.
        /// </summary>
        public static Main Main;

        public Globals()
        {
        }
    }
}
