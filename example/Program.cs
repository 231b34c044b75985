// Host example: does the phone's part for PanoramaApp2 on the stand-in in stubs/. It creates the app,
// then the phone opens /MainPage.xaml and takes a player's actions from standard input (see README).
using System;
using PhoneStandIn;

namespace PanoramaApp2.Example
{
    public static class Program
    {
        public static int Main()
        {
            App app = new App();
            return Phone.Run(app.RootFrame, new Uri("/MainPage.xaml", UriKind.Relative), Console.In);
        }
    }
}
