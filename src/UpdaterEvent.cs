/*
 * Declares the updater states and the events that move between them, plus an EventArgs class that
 * carries one event. DeviceUpdater raises EVENT_UPDATE_START when a bootloader connects, unless
 * the state is STATE_DETECTBL_FAIL or STATE_FAILED, and raises EVENT_UPDATE_END when the
 * bootloader is removed in STATE_UPDATE_END.
 */
using System;

namespace DeviceUpdater
{
    //The updater states
    public enum eState
    {
        STATE_NULL,
        STATE_GETFWVER_FAIL,
        STATE_DETECTBL_FAIL,
        STATE_PROCESSING_DATA,
        STATE_ERASE_FLASH,
        STATE_DOWNLOADING_DATA,
        STATE_VERIFY_DATA,
        STATE_UPDATE_END,
        STATE_FAILED,
        /// <summary>
        /// STATE_LAST shares STATE_FAILED's value 8, so NUM_STATES becomes 9, the count of distinct
        /// states.
        /// </summary>
        STATE_LAST = STATE_FAILED,
        NUM_STATES
    }
    
    //The updater events
    public enum eEvent
    {
        EVENT_NULL,
        EVENT_UPDATE_START,
        EVENT_PROCESSFW_START,
        EVENT_PROGRAMFW_START,
        EVENT_VERIFYFW_START,
        EVENT_UPDATE_END
    }

    //An updater event raised through the state handler
    public class UpdaterEvent : EventArgs
    {
        private eEvent evt;

        public UpdaterEvent(eEvent e)
        {
            evt = e;
        }

        public eEvent Get()
        {
            return evt;
        }
    }
}
