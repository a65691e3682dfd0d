/*
 * Starts one news check, optionally with a status form, and links the two through a shared
 * CheckStatus. The public startCheck first enforces the evaluation limits, then creates the
 * CheckStatus and subscribes to its start and cancel events. When no form is requested it starts
 * the check at once. Otherwise the form is shown either modally on the caller's thread or on a new
 * thread, and the check thread starts only when StartCheck is raised on that CheckStatus. The
 * check runs CheckProcess.CheckNow on its own lowest-priority thread, which cancelCheck can abort.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Data;
using System.Windows.Forms;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.rss;
using com.calbevia.instantanews.process.winform;

namespace com.calbevia.instantanews.process.check
{
    public class CheckNews
    {
        private Configuration _Configuration;
        private Thread _ThreadCheck;
        private Thread _ThreadForm;
        private CheckStatus _CheckStatus;
        private frmStatus oFrmStatus = null;

        public CheckNews(Configuration aConfiguration)
        {
            _Configuration = aConfiguration;
        }

        /// <summary>
        /// Returns false when the evaluation edition holds more channels or more filters than its
        /// allowance; the message box appears only if aShowMsg is set.
        /// </summary>
        private bool checkIsPossible(bool aShowMsg)
        {
            Channels mInstance = Channels.getInstance(_Configuration.CurrentUser);
            Filters mInstanceF = Filters.getInstance(_Configuration.CurrentUser);
            if (_Configuration.InstantaNewsVersion == InstantaNewsVersions.Evaluation)
                if ((_Configuration.EvaluationChannels < mInstance.Count)
                    || (_Configuration.EvaluationFilters < mInstanceF.Count))
                {
                    if (aShowMsg)
                        System.Windows.Forms.MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_check_ChechNews_ErrorEvaluationVersion"));
                    return false;
                }
            return true;
        }

        /// <summary>
        /// Blocks until the status form closes and then disposes it; a NullReferenceException
        /// thrown while the dialog runs is swallowed.
        /// </summary>
        private void ExecuteForm()
        {
            oFrmStatus = new frmStatus(_Configuration, _CheckStatus);
            if (oFrmStatus == null)
                System.Windows.Forms.MessageBox.Show("A checagem não foi feita por falta de memória!");
            else
            {
                try
                {
                    oFrmStatus.ShowDialog();
                }
                catch (NullReferenceException)
                { }
                finally
                {
                    oFrmStatus.Dispose();
                    oFrmStatus = null;
                }
            }
        }

        private void ExecuteCheck()
        {
            CheckProcess oCheckProcess = new CheckProcess(_Configuration, _CheckStatus);
            oCheckProcess.CheckNow();
        }

        /// <summary>
        /// Handler for StartCheckEvent: creates the check thread, gives it the UI culture of the
        /// configured language and starts it without waiting for it.
        /// </summary>
        private void startCheck(object sender, EventArgs e)
        {
            _ThreadCheck = new Thread(new ThreadStart(ExecuteCheck));
            _ThreadCheck.Priority = ThreadPriority.Lowest;
            
            String language = "";
            if (_Configuration.ApplicationLanguage == Languages.pt_BR)
                language = "pt-BR";
            else if (_Configuration.ApplicationLanguage == Languages.en_US)
                language = "en-US";
            else if (_Configuration.ApplicationLanguage == Languages.de_DE)
                language = "de-DE";

            CultureInfo languageCI = new CultureInfo(language);
            _ThreadCheck.CurrentUICulture = languageCI;
            _ThreadCheck.Start();
        }

        /// <summary>
        /// Handler for CancelCheckEvent: aborts the running check thread and joins it, so the call
        /// returns only after that thread has ended; any failure is shown as its message and then
        /// its stack trace.
        /// </summary>
        private void cancelCheck(object sender, EventArgs e)
        {
            try
            {
                if (_ThreadCheck.IsAlive)
                {
                    _ThreadCheck.Abort();
                    _ThreadCheck.Join();
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                System.Windows.Forms.MessageBox.Show(exc.StackTrace);
            }
        }

        public void startCheck(bool aShowFormStatus, bool aFormIsModal)
        {
            // The message flag follows aFormIsModal, so non-modal runs such as the timer-driven
            // ones stop silently when the limits are exceeded.
            if (!checkIsPossible(aFormIsModal)) return;
            _CheckStatus = new CheckStatus();
            _CheckStatus.StartCheckEvent += new ChangedEventHandler(startCheck);
            _CheckStatus.CancelCheckEvent += new ChangedEventHandler(cancelCheck);
            // In the modal case ExecuteForm runs on the caller's thread, and this call returns
            // only after the form closes.
            if (aShowFormStatus && (aFormIsModal == true))
                ExecuteForm();
            else if (aShowFormStatus && !aFormIsModal)
            {
                _ThreadForm = new Thread(new ThreadStart(ExecuteForm));

                String language = "";
                if (_Configuration.ApplicationLanguage == Languages.pt_BR)
                    language = "pt-BR";
                else if (_Configuration.ApplicationLanguage == Languages.en_US)
                    language = "en-US";
                else if (_Configuration.ApplicationLanguage == Languages.de_DE)
                    language = "de-DE";

                CultureInfo languageCI = new CultureInfo(language);
                _ThreadForm.CurrentUICulture = languageCI;
                _ThreadForm.Start();
            }
            else
                startCheck(null, null);
        }
    }
}
