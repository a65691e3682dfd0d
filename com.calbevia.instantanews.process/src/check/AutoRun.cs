/*
 * Runs periodic news checks: start arms a repeating timer whose interval comes from the
 * configuration in minutes, and each tick launches a non-modal CheckNews run if auto-check is
 * still switched on.
 */
using System.Windows.Forms;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.rss;

namespace com.calbevia.instantanews.process.check
{
    public class AutoRun
    {
        private Configuration _Configuration;
        /// <summary>
        /// Static, so one timer is shared by every AutoRun instance; calling start again on any
        /// instance stops and replaces it.
        /// </summary>
        private static System.Timers.Timer _Timer;

        public AutoRun(Configuration aConfiguration)
        {
            _Configuration = aConfiguration;
        }

        /// <summary>
        /// The setting is read on each tick, so switching auto-check off stops new runs while the
        /// timer keeps firing.
        /// </summary>
        private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            if (_Configuration.AutoCheckIsActivated)
            {
                CheckNews c = new CheckNews(_Configuration);
                c.startCheck(_Configuration.AutoCheckFormStatusIsActivated, false);
            }
        }

        public void start()
        {
            if (_Timer != null)
            {
                _Timer.Stop();
                _Timer.Dispose();
            }
            // Minutes are converted to milliseconds, e.g. 15 gives 15 * 1000 * 60 = 900000 ms.
            _Timer = new System.Timers.Timer(_Configuration.AutoCheckTimeInterval * 1000 * 60);
            _Timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
            _Timer.AutoReset = true;
            _Timer.Enabled = true;
        }
    }
}
