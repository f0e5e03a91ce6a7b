/*
 * Builds the app's page as the host does, lays it out and checks its list grids, then the view
 * model's and converters' rules. xUnit makes a new class instance for each test, so every test
 * starts from a fresh page. Views gives the item views a grid holds at that moment, in order.
 */
using Monkeys.Converters;
using Monkeys.ViewModels;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control.Helpers;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Shimmer;
using Xamarin.Forms;
using Xunit;

namespace Monkeys.Tests
{
    public class MonkeysTests
    {
        readonly SfListView[] grids;

        public MonkeysTests()
        {
            var page = (ContentPage)new App().MainPage;
            page.Layout();
            grids = ((StackLayout)page.Content).Children.OfType<SfListView>().ToArray();
        }

        IList<View> Views(int grid) => grids[grid].GetVisualContainer().Children;

        [Fact]
        public void StartShowsEachMonkeyInRows()
        {
            Assert.Equal(5, Views(0).Count);
            Assert.Equal(200, grids[0].HeightRequest);
            Assert.False(grids[1].IsVisible);
        }

        [Fact]
        public async Task TapMovesAMonkeyToTheOtherGridAndBack()
        {
            var monkey = Views(0)[0].BindingContext;
            // Index 9 is past the last of the five views, so this tap carries null ItemData; the
            // tap at 0 then acts on the first monkey.
            grids[0].Tap(9);
            grids[0].Tap(0);
            Assert.True(((SfShimmer)Views(0)[0]).IsActive);
            await Task.Delay(2500);
            Assert.Same(monkey, Views(1).Single().BindingContext);
            Assert.Equal(new[] { 100.0, 100.0 }, grids.Select(grid => grid.HeightRequest));
            Assert.True(grids[1].IsVisible);
            grids[1].Tap(0);
            await Task.Delay(2500);
            // The four monkeys that stayed keep indexes 0 to 3, so the returning monkey is
            // expected last, at index 4.
            Assert.Same(monkey, Views(0)[4].BindingContext);
            Assert.False(grids[1].IsVisible);
        }

        [Fact]
        public void RulesTakeTheirOtherBranch()
        {
            var viewModel = new MonkeysViewModel(true);
            // The first monkey is not in OtherMonkeys, so Remove fails and RemoveMonkey returns
            // without moving it; Monkeys keeps all five.
            viewModel.RemoveMonkey(viewModel.Monkeys[0], false);
            Assert.Equal(5, viewModel.Monkeys.Count);
            Assert.Equal(false, new IntToBoolConverter().Convert(0, null, null, null));
            Assert.Equal(false, new BoolInverseConverter().Convert(true, null, null, null));
            Assert.Equal(ContentType.Default, new ImageSourceToAvatarViewConverter().Convert(null, null, null, null));
        }
    }
}
