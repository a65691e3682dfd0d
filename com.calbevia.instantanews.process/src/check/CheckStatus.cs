/*
 * Carries progress between a check and whoever watches it. InitChannel and FinishChannel store the
 * channel index and news count and then raise the matching event, while StartCheck and CancelCheck
 * only raise theirs. Handlers run synchronously on the thread that made the call and can read
 * ChannelIndex and NNewsMsg from this object.
 */
using System;

namespace com.calbevia.instantanews.process.check
{
    #region [ CheckStatus Class ]

    public class CheckStatus
    {
        public event ChangedEventHandler InitChannelEvent;
        public event ChangedEventHandler FinishChannelEvent;
        public event ChangedEventHandler CancelCheckEvent;
        public event ChangedEventHandler StartCheckEvent;

        private int _ChannelIndex;
        /// <summary>
        /// Number of items sent for the last finished channel; CheckProcess passes -1 here for a
        /// failed channel.
        /// </summary>
        private int _NNewsMsg;

        #region [ Event Methods ]

        protected virtual void OnInitChannel(EventArgs e)
        {
            if (InitChannelEvent != null)
                InitChannelEvent(this, e);
        }

        protected virtual void OnFinishChannel(EventArgs e)
        {
            if (FinishChannelEvent != null)
                FinishChannelEvent(this, e);
        }

        protected virtual void OnCancelCheck(EventArgs e)
        {
            if (CancelCheckEvent != null)
                CancelCheckEvent(this, e);
        }

        protected virtual void OnStartCheck(EventArgs e)
        {
            if (StartCheckEvent != null)
                StartCheckEvent(this, e);
        }

        #endregion

        #region [ Properties ]

        public int ChannelIndex
        {
            get { return _ChannelIndex; }
        }

        public int NNewsMsg
        {
            get { return _NNewsMsg; }
        }

        #endregion

        #region [ Constructors ]
        public CheckStatus()
        {
            _ChannelIndex = 0;
            _NNewsMsg = 0;
        }
        #endregion

        #region [ Methods ]

        public void InitChannel(int aChannelIndex)
        {
            _ChannelIndex = aChannelIndex;
            OnInitChannel(EventArgs.Empty);
        }

        public void FinishChannel(int aChannelIndex, int aNNewsMsg)
        {
            // Both fields are set before the event is raised, so handlers see the values for this
            // channel.
            _ChannelIndex = aChannelIndex;
            _NNewsMsg = aNNewsMsg;
            OnFinishChannel(EventArgs.Empty);
        }

        public void CancelCheck()
        {
            OnCancelCheck(EventArgs.Empty);
        }

        public void StartCheck()
        {
            OnStartCheck(EventArgs.Empty);
        }

        #endregion
    }

    #endregion
}
