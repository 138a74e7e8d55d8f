// Stand-in for FTDI's D2XX .NET wrapper (FTD2XX_NET.FTDI): only the members src/ calls. When the
// environment variable THERMOSTAT_USB holds a device description it lists one device with that
// description whose writes go to an in-process PT32USB.Stubs.Thermostat; otherwise it lists none.
using System;
using System.Collections.Generic;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND }

        public class FT_DEVICE_INFO_NODE
        {
            public string Description;
            public string SerialNumber;
        }

        public class FT_DATA_BITS { public const byte FT_BITS_8 = 8; }
        public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 0; }
        public class FT_PARITY { public const byte FT_PARITY_NONE = 0; }
        public class FT_FLOW_CONTROL { public const ushort FT_FLOW_NONE = 0; }

        const string Serial = "TS000001";
        static readonly Queue<byte> rx = new Queue<byte>();
        static PT32USB.Stubs.Thermostat device;
        bool open;

        /// <summary>Set by a test to pull the cable: the device is then not listed and an open handle fails.</summary>
        public static bool Unplugged;

        public static PT32USB.Stubs.Thermostat Device
        {
            get
            {
                lock (rx)
                {
                    if (device == null)
                    {
                        device = new PT32USB.Stubs.Thermostat(Environment.GetEnvironmentVariable("THERMOSTAT_PASSWORD") ?? "000000");
                        string memory = Environment.GetEnvironmentVariable("THERMOSTAT_MEMORY");
                        if (!string.IsNullOrEmpty(memory)) device.LoadMemory(memory);
                    }
                    return device;
                }
            }
            set { lock (rx) device = value; }
        }

        static string Description
        {
            get { return Environment.GetEnvironmentVariable("THERMOSTAT_USB"); }
        }

        static bool Present
        {
            get { return !string.IsNullOrEmpty(Description) && !Unplugged; }
        }

        FT_STATUS State()
        {
            return !Present ? FT_STATUS.FT_DEVICE_NOT_FOUND : open ? FT_STATUS.FT_OK : FT_STATUS.FT_INVALID_HANDLE;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = Present ? 1u : 0u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (!Present) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            devicelist[0] = new FT_DEVICE_INFO_NODE { Description = Description, SerialNumber = Serial };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            if (!Present || serialnumber != Serial) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            lock (rx) rx.Clear();
            open = true;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            open = false;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// These ignore their arguments and only report whether the handle is open, whereas the
        /// real wrapper applies the settings to the chip.
        /// </summary>
        public FT_STATUS SetBaudRate(uint BaudRate) { return State(); }
        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity) { return State(); }
        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff) { return State(); }
        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout) { return State(); }

        public FT_STATUS GetModemStatus(ref byte ModemStatus)
        {
            // Always 0 here, whereas the real call returns the chip's modem line bits.
            ModemStatus = 0;
            return State();
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (State() != FT_STATUS.FT_OK) return State();
            byte[] reply = Device.Process(dataBuffer, numBytesToWrite);
            lock (rx) foreach (byte b in reply) rx.Enqueue(b);
            numBytesWritten = (uint)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            if (State() != FT_STATUS.FT_OK) return State();
            // Returns at once with whatever is queued, so numBytesRead can be less than asked; the
            // real Read waits for the bytes up to the read timeout set by SetTimeouts.
            lock (rx)
                while (numBytesRead < numBytesToRead && numBytesRead < dataBuffer.Length && rx.Count > 0)
                    dataBuffer[numBytesRead++] = rx.Dequeue();
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            RxQueue = 0;
            if (State() != FT_STATUS.FT_OK) return State();
            lock (rx) RxQueue = (uint)rx.Count;
            return FT_STATUS.FT_OK;
        }
    }
}
