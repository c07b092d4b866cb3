/*
 * Drives four GPIO output pins through a fixed sequence of two-pin patterns. The constructor opens
 * the pins, writes the patterns once, and starts loop. loop plays the patterns for about two and a
 * half minutes in three differently ordered passes, with all pins low for one second between
 * passes. Each pattern method holds its state for one second before returning, and the page's
 * Unloaded handler disposes the pins.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Devices.Gpio;
using Windows.Devices.Pwm;
using Windows.Foundation;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;


// Pour plus d'informations sur le modèle d'élément Page vierge, voir https://go.microsoft.com/fwlink/?LinkID=390556

namespace Stepper
{
    /// <summary>
    /// Une page vide peut être utilisée seule ou constituer une page de destination au sein d'un frame.
    /// </summary>
    public sealed partial class MainPage : Page
    {

        /// <summary>
        /// Controller pin numbers passed to OpenPin in InitGPIO, one for each pin field below.
        /// </summary>
        private const int orange = 5;
        private const int blue = 13;
        private const int red = 19;
        private const int yellow = 26;

        private GpioPin orangePin;
        private GpioPin bluePin;
        private GpioPin redPin;
        private GpioPin yellowPin;

        public MainPage()
        {
            this.InitializeComponent();
            this.Unloaded += MainPage_Unloaded;
            InitGPIO();
            // These calls are not awaited, so each one writes its pattern and returns at its
            // delay. The four patterns are therefore set back to back, and step4's pattern is
            // still in place when loop starts.
            this.step1();
            this.step2();
            this.step3();
            this.step4();
            // loop is async void, so the constructor returns at loop's first delay and the
            // sequence carries on in the background, where the constructor cannot observe it.
            this.loop();
        }

        private void InitGPIO()
        {
            var gpio = GpioController.GetDefault();

            if(gpio == null){
              //Problem accessing device GPIO
              return;
            }
            redPin = gpio.OpenPin(red);

            orangePin = gpio.OpenPin(orange);
            bluePin = gpio.OpenPin(blue);
            yellowPin = gpio.OpenPin(yellow);
            // Each value is written while the pin is still an input, so it is latched and the pin
            // is low from the moment its drive mode becomes Output.
            yellowPin.Write(GpioPinValue.Low);
            redPin.Write(GpioPinValue.Low);
            bluePin.Write(GpioPinValue.Low);
            orangePin.Write(GpioPinValue.Low);
            redPin.SetDriveMode(GpioPinDriveMode.Output);
            orangePin.SetDriveMode(GpioPinDriveMode.Output);
            bluePin.SetDriveMode(GpioPinDriveMode.Output);
            yellowPin.SetDriveMode(GpioPinDriveMode.Output);

        }

        private void MainPage_Unloaded(object sender, object args)
        {
            // Cleanup
            redPin.Dispose();
            bluePin.Dispose();
            orangePin.Dispose();
            yellowPin.Dispose();

        }


        /// <summary>
        /// Sets red and orange high. Each step keeps one pin of the previous step high: step1 is
        /// red and orange, step2 is red and blue, step3 is yellow and blue, and step4 is yellow and
        /// orange.
        /// </summary>
        private async Task step1()
        {
            this.yellowPin.Write(GpioPinValue.Low);
            this.redPin.Write(GpioPinValue.High);
            this.bluePin.Write(GpioPinValue.Low);
            this.orangePin.Write(GpioPinValue.High);
            await Task.Delay(1 * 1000);
        }

        private async Task step2()
        {
            this.yellowPin.Write(GpioPinValue.Low);
            this.redPin.Write(GpioPinValue.High);
            this.bluePin.Write(GpioPinValue.High);
            this.orangePin.Write(GpioPinValue.Low);
            await Task.Delay(1 * 1000);
        }

        private async Task step3()
        {
            this.yellowPin.Write(GpioPinValue.High);
            this.redPin.Write(GpioPinValue.Low);
            this.bluePin.Write(GpioPinValue.High);
            this.orangePin.Write(GpioPinValue.Low);
            await Task.Delay(1 * 1000);
        }

        private async Task step4()
        {
            this.yellowPin.Write(GpioPinValue.High);
            this.redPin.Write(GpioPinValue.Low);
            this.bluePin.Write(GpioPinValue.Low);
            this.orangePin.Write(GpioPinValue.High);
            await Task.Delay(1 * 1000);
        }

        /// <summary>
        /// Clears all four pins at once without waiting, so callers add their own pause afterwards.
        /// </summary>
        private void stopMotor()
        {
            this.yellowPin.Write(GpioPinValue.Low);
            this.redPin.Write(GpioPinValue.Low);
            this.bluePin.Write(GpioPinValue.Low);
            this.orangePin.Write(GpioPinValue.Low);

        }

        private async void loop()
        {
                // i runs from 0 to 11, so each pass has 12 rounds of four one-second steps, which
                // is 48 seconds per pass.
                for (int i = 0; i <= 11; i = i + 1)
                {
                    await this.step1();
                    await this.step2();
                    await this.step3();
                    await this.step4();
                }
                this.stopMotor();
                await Task.Delay(1 * 1000);
                // The second pass plays steps in the order 3, 2, 1, 4, and the third pass below
                // plays the first pass in reverse as 4, 3, 2, 1.
                for (int i = 0; i <= 11; i = i + 1)
                {
                    await this.step3();
                    await this.step2();
                    await this.step1();
                    await this.step4();
                }
                this.stopMotor();
                await Task.Delay(1 * 1000);
                for (int i = 0; i <= 11; i = i + 1)
                {
                    await this.step4();
                    await this.step3();
                    await this.step2();
                    await this.step1();
                }
                this.stopMotor();
                await Task.Delay(1 * 1000);

        }
    }
}
