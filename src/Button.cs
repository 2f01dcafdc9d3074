using System;

namespace DeviceUpdater
{
    class Button
    {
        public byte buttonID;			// Index number 0 - 15 
        public byte[] buttonFunction;	// Type of function and parameters
        /// <summary>
        /// datalen sets the buffer size of the function data and has to fit the command layout that
        /// is expected.
        /// </summary>
        public Button(int datalen)
        {
            buttonFunction = new byte[datalen];
        }
    }

}
