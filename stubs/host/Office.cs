// Stand-in for Office's command bars (Microsoft.Office.Core): named bars holding buttons that can be clicked.
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// An unknown name makes a new empty bar in this stub, where Office raises an error for a bar
    /// that is not there.
    /// </summary>
    public enum MsoControlType { msoControlButton = 1 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBarButton
    {
        public string Caption;
        public string Tag;
        public bool Visible;
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public void Execute()
        {
            bool cancel = false;
            if (Click != null)
                Click(this, ref cancel);
        }
    }

    public class CommandBarControls : List<CommandBarButton>
    {
        public CommandBarButton Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            CommandBarButton button = new CommandBarButton();
            base.Add(button);
            return button;
        }
    }

    public class CommandBar
    {
        public string Name;
        public CommandBarControls Controls = new CommandBarControls();

        /// <summary>
        /// Only Tag is compared in this stub, and the other criteria are ignored; Office filters on
        /// Type and Id too.
        /// </summary>
        public CommandBarButton FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
        {
            return Controls.Find(delegate(CommandBarButton b) { return Tag == null || b.Tag == (string)Tag; });
        }
    }

    public class CommandBars
    {
        private Dictionary<string, CommandBar> _Bars = new Dictionary<string, CommandBar>();

        public CommandBar this[object Index]
        {
            get
            {
                string name = (string)Index;
                if (!_Bars.ContainsKey(name))
                    _Bars[name] = new CommandBar { Name = name };
                return _Bars[name];
            }
        }
    }
}
