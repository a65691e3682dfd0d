using System;
using Extensibility;
using Microsoft.Office.Core;

namespace com.calbevia.instantanews.addin
{
    public partial class Connect : IDTExtensibility2
    {
        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.
        /// Receives notification that the host application has completed loading.</summary>
        /// <param term='custom'>
        /// Array of parameters that are host application specific.
        /// </param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref Array custom)
        {
            // Any failure here is swallowed so a fault in the add-in never stops the host.
            try
            {
                app = (Microsoft.Office.Interop.Outlook.Application)applicationObject;
                _appEvents = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_Event)app;
                _appEvents.Quit += new Microsoft.Office.Interop.Outlook.ApplicationEvents_10_QuitEventHandler(_appEvents_Quit);

                explorer = app.ActiveExplorer();
                _explorer = explorer;
                _exEvents = (Microsoft.Office.Interop.Outlook.ExplorerEvents_10_Event)_explorer;
                _exEvents.Close += new Microsoft.Office.Interop.Outlook.ExplorerEvents_10_CloseEventHandler(m_olExplorer_Close);

                CommandBar toolBar = explorer.CommandBars["Standard"];
                _CommandBarButton = (CommandBarButton)toolBar.FindControl(MsoControlType.msoControlButton, Type.Missing, buttonName, Type.Missing, Type.Missing);
                if (_CommandBarButton == null)
                    _CommandBarButton = (CommandBarButton)toolBar.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
                _CommandBarButton.Caption = buttonName;
                _CommandBarButton.Tag = buttonName;
                _CommandBarButton.Visible = true;
                _CommandBarButton.Click += new _CommandBarButtonEvents_ClickEventHandler(MyButton_Click);

                StartInstantaNews();
            }
            catch (Exception)
            {
            }
        }
    }
}
