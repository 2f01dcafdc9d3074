using System;

namespace DeviceUpdater
{
    //A progress value in percent
    public class ProgressEvent : EventArgs
    {
        private int percent;

        public ProgressEvent(int percent)
        {
            this.percent = percent;
        }

        public int Get()
        {
            return percent;
        }
    }

    //A new updater state
    public class StateEvent : EventArgs
    {
        private eState state;

        public StateEvent(eState state)
        {
            this.state = state;
        }

        public eState Get()
        {
            return state;
        }
    }

    /// <summary>
    /// Passes updater events, progress and states to whoever subscribed, and keeps the current
    /// state.
    /// </summary>
    public class StateHandler
    {
        public event EventHandler<UpdaterEvent> RaiseUpdaterEvent;
        public event EventHandler<ProgressEvent> RaiseProgressEvent;
        public event EventHandler<StateEvent> RaiseStateEvent;

        private eState curState = eState.STATE_NULL;

        public void DoEvent(eEvent e)
        {
            EventHandler<UpdaterEvent> handler = RaiseUpdaterEvent;
            if (handler != null)
            {
                handler(this, new UpdaterEvent(e));
            }
        }

        public void DoProgress(int percent)
        {
            EventHandler<ProgressEvent> handler = RaiseProgressEvent;
            if (handler != null)
            {
                handler(this, new ProgressEvent(percent));
            }
        }

        // The state is recorded first, so a handler that asks for it sees the new one
        public void DoState(eState state)
        {
            curState = state;
            EventHandler<StateEvent> handler = RaiseStateEvent;
            if (handler != null)
            {
                handler(this, new StateEvent(state));
            }
        }

        public eState GetCurState()
        {
            return curState;
        }
    }
}
