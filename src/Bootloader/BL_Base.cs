/*
 * Abstract base for bootloader handlers. It keeps the shared state handler and device interface
 * given to the constructor. It attaches or detaches the subclass's HandleEvent on
 * RaiseUpdaterEvent, so subscribing twice without unsubscribing makes each event run twice.
 */
namespace DeviceUpdater.Bootloader
{
    abstract class BL_Base
    {
        protected StateHandler stateHandler;
        protected DeviceDLL.DLL_Interface device;

        public abstract void Free();
        public abstract bool IsConnected();
        public abstract bool Update();
        protected abstract void HandleEvent(object sender, UpdaterEvent e);

        public BL_Base(ref StateHandler stateHandler, ref DeviceDLL.DLL_Interface device)
        {
            this.stateHandler = stateHandler;
            this.device = device;
        }

        public void SubscribeEvents()
        {
            stateHandler.RaiseUpdaterEvent += HandleEvent;
        }

        public void UnsubscribeEvents()
        {
            stateHandler.RaiseUpdaterEvent -= HandleEvent;
        }
    }
}
