using System;
using System.Collections.Generic;

namespace DeviceUpdater
{
    class LED
    {
        public byte ledID;			// Index number 0 - 15
        public byte ledSate;		// Enable/Disable LED
        public byte ledEffect;		// Type of LED effect
        public byte ledBrightness;	// Overall brightness multiplier
        public byte[] blinkParam;		// Blinking effect parameters
        public byte[] pulsateParam;	// Pulsating effect parameters
        public LED()
        {
            // The parameter buffers have fixed sizes of 4 and 20 bytes, and they are allocated
            // here so they are never null.
            blinkParam = new byte[4];
            pulsateParam = new byte[20];
            ledSate = 0;
            ledEffect = 0;
            ledBrightness = 0;
        }
    }

    class Profile
    {
        public byte profileID;			// Index number 0 - 7
        public byte[] profileName;		// Profile name in Unicode
        public byte[] dpiData;			// DPI settings
        public List<LED> ledlist;	// LED content
        public List<Button> buttonlist;
        public Profile()
        {
            ledlist = new List<LED>();
            buttonlist = new List<Button>();
            // The name is stored as raw Unicode bytes in a fixed 80-byte buffer, and the DPI data
            // takes a fixed 38 bytes; these sizes must fit the layout that is expected.
            profileName = new byte[80];
            dpiData = new byte[38];
        }
    }



}
