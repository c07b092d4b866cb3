/*
 * Starts the app by giving the XAML host a callback that creates App.
 */
namespace Stepper
{
    public static class Program
    {
        static void Main()
        {
            Windows.UI.Xaml.Application.Start((p) => new App());
        }
    }
}
