using System;
using Microsoft.Win32;
using Extensibility;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.calbevia.instantanews.process.controller;
using com.calbevia.instantanews.process.ie;
using Microsoft.Office.Core;


namespace com.calbevia.instantanews.addin
{
    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    [GuidAttribute("18907757-5BDB-4A70-8A8B-087AF31DAE54"), ProgId("InstantaNewsAddin.Connect")]
    public partial class Connect : IDTExtensibility2
    {
        private object applicationObject;
        private object addInInstance;
        private Controller _Controller;

        private const string buttonName = "InstantaNews";
        private const bool _DEBUG = false;
        private Microsoft.Office.Core.CommandBarButton _CommandBarButton;
        public Microsoft.Office.Interop.Outlook.Explorer explorer;
        private Microsoft.Office.Interop.Outlook.Explorer _explorer;
        private Microsoft.Office.Interop.Outlook.ExplorerEvents_10_Event _exEvents;
        private Microsoft.Office.Interop.Outlook.ApplicationEvents_10_Event _appEvents;
        private Microsoft.Office.Interop.Outlook.Application app;

        /// <summary>Implements the constructor for the Add-in object.
        /// Place your initialization code within this method.</summary>
        public Connect()
        {
        }

        /// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.
        /// Receives notification that the Add-in is being loaded.</summary>
        /// <param term='application'>
        /// Root object of the host application.
        /// </param>
        /// <param term='connectMode'>
        /// Describes how the Add-in is being loaded.
        /// </param>
        /// <param term='addInInst'>
        /// Object representing this Add-in.
        /// </param>
        /// <seealso class='IDTExtensibility2' />
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {


            // Any failure here is swallowed so a fault in the add-in never stops the host from
            // loading.
            try
            {

                applicationObject = application;
                addInInstance = addInInst;

                // A load after startup (e.g. enabled from the add-in manager) never gets the
                // startup-complete call from the host, so it is made here instead; on a normal
                // startup the host calls OnStartupComplete itself.
                if (connectMode != ext_ConnectMode.ext_cm_Startup)
                {
                    OnStartupComplete(ref custom);
                }

                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.
        /// Receives notification that the Add-in is being unloaded.</summary>
        /// <param term='disconnectMode'>
        /// Describes how the Add-in is being unloaded.
        /// </param>
        /// <param term='custom'>
        /// Array of parameters that are host application specific.
        /// </param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            // On host shutdown the host calls OnBeginShutdown itself, so it is only forwarded here
            // when the add-in alone is being unloaded, keeping it from running twice.
            if (disconnectMode != ext_DisconnectMode.ext_dm_HostShutdown)
            {
                OnBeginShutdown(ref custom);
            }
        }

        /// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
        /// Receives notification that the collection of Add-ins has changed.</summary>
        /// <param term='custom'>
        /// Array of parameters that are host application specific.
        /// </param>
        /// <seealso class='IDTExtensibility2' />		
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>
        /// Dropping the references lets the COM wrappers for the closed window be released; the
        /// handler must stay parameterless to match the explorer Close event.
        /// </summary>
        private void m_olExplorer_Close()
        {
            try
            {
                // Be sure to clean up after ourselves. 
                _explorer = null;
                _exEvents = null;
            }
            catch { }
        }

        /// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
        /// Receives notification that the application is being unloaded.</summary>
        /// <param term='custom'>
        /// Array of parameters that are host application specific.
        /// </param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref Array custom)
        {
       
        }

        /// <summary>
        /// Assumes StartInstantaNews has already run; a click before then would dereference a null
        /// _Controller.
        /// </summary>
        private void MyButton_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            _Controller.executeOnMyButtonClick();
        }

        /// <summary>
        /// The controller is built from the host's root object stored in OnConnection, so this must
        /// run after OnConnection.
        /// </summary>
        private void StartInstantaNews()
        {      
            _Controller = new Controller(applicationObject);

            _Controller.executeOnStartupComplete();
            
        }

        /// <summary>
        /// Clearing these on quit releases the application and its event source so the host process
        /// is not held open.
        /// </summary>
        private void _appEvents_Quit()
        {
            try
            {
                // Be sure to clean up after ourselves. 
                app = null;
                _appEvents = null;
            }
            catch { }
        }

    }

    /// <summary>
    /// Thin wrapper that creates a new IEAddChannel for each call and passes the channel address
    /// and its language straight through.
    /// </summary>
    public class IE
    {
        public void IEaddChannelUrl(string aUrl, string language)
        {
            com.calbevia.instantanews.process.ie.IEAddChannel IEAddChannel = new IEAddChannel();
            IEAddChannel.executeIEAddChannel(aUrl, language);
        }


    }
}
