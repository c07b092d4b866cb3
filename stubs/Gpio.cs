// Stand-in for the Raspberry Pi's GPIO controller (the device): Windows.Devices.Gpio with only the
// members that MainPage calls. Each call prints a line with the time since the program started.
using System;
using System.Diagnostics;
using System.Globalization;

namespace Windows.Devices.Pwm { }

namespace Windows.Devices.Gpio
{
    public enum GpioPinValue
    {
        Low,
        High
    }

    public enum GpioPinDriveMode
    {
        Output
    }

    public class GpioController
    {
        public static GpioController GetDefault()
        {
            return new GpioController();
        }

        /// <summary>
        /// Unlike Windows.Devices.Gpio, where OpenPin throws for a pin that is already open, this
        /// stub opens the same pin number any number of times.
        /// </summary>
        public GpioPin OpenPin(int pinNumber)
        {
            return new GpioPin(pinNumber);
        }
    }

    public class GpioPin : IDisposable
    {
        private static readonly DateTime started = Process.GetCurrentProcess().StartTime;

        private readonly int pinNumber;

        internal GpioPin(int pinNumber)
        {
            this.pinNumber = pinNumber;
            this.Print("opened");
        }

        public void Write(GpioPinValue value)
        {
            this.Print(value.ToString());
        }

        public void SetDriveMode(GpioPinDriveMode driveMode)
        {
            this.Print("mode " + driveMode);
        }

        public void Dispose()
        {
            this.Print("closed");
        }

        private void Print(string what)
        {
            var seconds = (DateTime.Now - started).TotalSeconds;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,8:0.000}s GPIO {1} {2}", seconds, this.pinNumber, what));
        }
    }
}
