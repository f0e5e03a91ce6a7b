/*
 * A monkey's name and image link. Of its own properties only IsLoaded raises PropertyChanged, on
 * every set, even an unchanged one.
 */
using Xamarin.Forms;

namespace Monkeys.Models
{
    public class Monkey : BindableObject
    {
        bool isLoaded;

        public string Name { get; set; }
        public string Image { get; set; }

        public bool IsLoaded
        {
            get => isLoaded;
            set
            {
                isLoaded = value;
                OnPropertyChanged();
            }
        }
    }
}
