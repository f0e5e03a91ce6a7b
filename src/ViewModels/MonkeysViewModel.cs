/*
 * Holds two observable lists of monkeys and moves a monkey from either one to the other. With
 * designData true the first list starts with five sample monkeys, the last without an image;
 * otherwise both start empty.
 */
using Monkeys.Models;
using System.Collections.ObjectModel;

namespace Monkeys.ViewModels
{
    public class MonkeysViewModel
    {
        public ObservableCollection<Monkey> Monkeys { get; } = new ObservableCollection<Monkey>();
        public ObservableCollection<Monkey> OtherMonkeys { get; } = new ObservableCollection<Monkey>();

        public MonkeysViewModel(bool designData)
        {
            if (!designData)
                return;
            Monkeys.Add(new Monkey { Name = "Baboon", Image = "https://example.com/baboon.jpg" });
            Monkeys.Add(new Monkey { Name = "Capuchin Monkey", Image = "https://example.com/capuchin.jpg" });
            Monkeys.Add(new Monkey { Name = "Blue Monkey", Image = "https://example.com/bluemonkey.jpg" });
            Monkeys.Add(new Monkey { Name = "Squirrel Monkey", Image = "https://example.com/squirrelmonkey.jpg" });
            Monkeys.Add(new Monkey { Name = "Golden Lion Tamarin" });
        }

        public void RemoveMonkey(Monkey monkey, bool fromMonkeys)
        {
            // Remove gives false when the monkey is not in the source list, and then nothing
            // changes; otherwise the monkey is reset to not loaded before it is appended at the
            // end of the other list.
            if (!(fromMonkeys ? Monkeys : OtherMonkeys).Remove(monkey))
                return;
            monkey.IsLoaded = false;
            (fromMonkeys ? OtherMonkeys : Monkeys).Add(monkey);
        }
    }
}
