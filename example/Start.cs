#:project ../src/Monkeys.csproj
// A phone's part: starts the app, lays its page out, prints the grids and taps monkey N of grid L for each line "L N".
using Monkeys;
using Monkeys.Models;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control.Helpers;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Shimmer;
using Xamarin.Forms;

var page = (ContentPage)new App().MainPage;
page.Layout();
var grids = ((StackLayout)page.Content).Children.OfType<SfListView>().ToList();
Print();
// Reads until input ends; grid and monkey are counted from 1, so "2 1" taps the first monkey of
// grid 2.
while (Console.ReadLine() is string line)
{
    var tap = line.Split(' ').Select(int.Parse).ToArray();
    grids[tap[0] - 1].Tap(tap[1] - 1);
    Print();
    // Prints again 2.2 seconds after the tap to show what changed meanwhile.
    Thread.Sleep(2200);
    Print();
}

void Print()
{
    foreach (var grid in grids)
    {
        Console.Write($"grid {grids.IndexOf(grid) + 1}: " + (grid.IsVisible ? $"{grid.HeightRequest} high:" : "hidden"));
        foreach (SfShimmer view in grid.GetVisualContainer().Children)
            Console.Write($" {((Monkey)view.BindingContext).Name} ({((SfAvatarView)((Grid)view.Content).Children[0]).ContentType}{(view.IsActive ? ", shimmering" : "")})");
        Console.WriteLine();
    }
    Console.WriteLine();
}
