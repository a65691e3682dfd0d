/*
 * Entry points called by the host application. The constructor fetches the shared Configuration
 * for the host object. executeOnStartupComplete starts the periodic AutoRun timer, optionally runs
 * a first non-modal check and then re-resolves every channel's delivery folder.
 * executeOnMyButtonClick re-resolves the folders the same way before showing the main form
 * modally. Debug message boxes appear only while _DEBUG is true.
 */
using System;
using System.Windows.Forms;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.outlook;
using com.calbevia.instantanews.process.check;
using com.calbevia.instantanews.process.winform;

namespace com.calbevia.instantanews.process.controller
{
    public class Controller
    {
        /// <summary>
        /// Static, so the main form is created once and reused by every Controller and on every
        /// button click.
        /// </summary>
        private static frmIndex _FrmIndex = null;

        private Configuration _Configuration;
        private bool _DEBUG = false;

        public Controller(Object applicationObject)
        {
            if (_DEBUG) System.Windows.Forms.MessageBox.Show("Controller - Start");
                _Configuration = Configuration.getInstance(applicationObject);
            if (_DEBUG) System.Windows.Forms.MessageBox.Show("Controller - End");
        }

        public void executeOnStartupComplete()
        {
            if (_DEBUG) System.Windows.Forms.MessageBox.Show("executeOnStartupComplete - Start");

            FolderInstantaNews fi = new FolderInstantaNews(_Configuration);
            Object io = fi.InstantaNewsFolder;

            //start schedule - autorun
            AutoRun ar = new AutoRun(_Configuration);
            // The timer's first tick comes a full interval later, so the immediate check below
            // covers start-up.
            ar.start();

            //1st checking
            if (_Configuration.AutoCheckIsActivated)
            {
                CheckNews cn = new CheckNews(_Configuration);
                cn.startCheck(_Configuration.AutoCheckFormStatusIsActivated, false);
            }

            if (_DEBUG) System.Windows.Forms.MessageBox.Show("executeOnStartupComplete - End");

            //update outlook folders if renamed
            Channels cAll = Channels.getInstance(_Configuration.CurrentUser);
            // When a folder lookup returns an ID or path that differs from what a channel stores,
            // the channel is updated to match, so later deliveries go to the folder that was
            // found.
            for (int i = 0; i < cAll.Count; i++)
            {
                FolderDelivery fd_C = new FolderDelivery(_Configuration);
                FolderOutlook fo_C = fd_C.getFolder(cAll[i].FolderID, cAll[i].FolderPath);
                if (fo_C != null)
                {
                    if (fo_C.FolderID != cAll[i].FolderID)
                        cAll[i].FolderID = fo_C.FolderID;
                    if (fo_C.FolderPath != cAll[i].FolderPath)
                        cAll[i].FolderPath = fo_C.FolderPath;
                }
            }
        }

        public void executeOnMyButtonClick()
        {
            if (_DEBUG) System.Windows.Forms.MessageBox.Show("executeOnMyButtonClick - Start");
            
            if (_FrmIndex == null)
                _FrmIndex = new frmIndex(_Configuration);

            FolderInstantaNews fi = new FolderInstantaNews(_Configuration);
            Object io = fi.InstantaNewsFolder;

            Channels cs = Channels.getInstance(_Configuration.CurrentUser);
            // update outlook folders if renamed
            for (int i = 0; i < cs.Count; i++)
            {
                FolderDelivery fd_C = new FolderDelivery(_Configuration);
                FolderOutlook fo_C = fd_C.getFolder(cs[i].FolderID, cs[i].FolderPath);
                if (fo_C != null)
                {
                    if (fo_C.FolderID != cs[i].FolderID)
                        cs[i].FolderID = fo_C.FolderID;
                    if (fo_C.FolderPath != cs[i].FolderPath)
                        cs[i].FolderPath = fo_C.FolderPath;
                }
            }

            // ShowDialog blocks until the form closes; the same form object is shown again on the
            // next click.
            _FrmIndex.ShowDialog();

            if (_DEBUG) System.Windows.Forms.MessageBox.Show("executeOnMyButtonClick - End");
        }
    }
}
