/*
 * Application whose main page is a new MonkeysPage, made on construction.
 */
using Monkeys.Views;
using Xamarin.Forms;

namespace Monkeys
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MonkeysPage();
        }
    }
}
