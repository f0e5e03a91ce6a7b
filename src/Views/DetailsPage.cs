/*
 * A page titled with the given monkey's name; it sets nothing else.
 */
using Monkeys.Models;
using Xamarin.Forms;

namespace Monkeys.Views
{
    public class DetailsPage : ContentPage
    {
        public DetailsPage(Monkey monkey)
        {
            Title = monkey.Name;
        }
    }
}
