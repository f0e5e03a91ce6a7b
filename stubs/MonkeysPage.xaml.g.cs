// Stand-in for what the Xamarin.Forms build generates from MonkeysPage.xaml: the fields of its named elements and InitializeComponent.
using Syncfusion.ListView.XForms;
using Xamarin.Forms.Xaml;

namespace Monkeys.Views
{
    public partial class MonkeysPage
    {
        SfListView monkeyList1;
        SfListView monkeyList2;

        void InitializeComponent() => this.LoadFromXaml(typeof(MonkeysPage));
    }
}
