/*
 * Hosts two Syncfusion list views over one view model and keeps each list's HeightRequest in step
 * with the height of its internal visual container, so each list is sized to its rows. The
 * constructor builds the view model, fetches both containers and wires their height and child
 * add/remove events to the resize handlers. Tapping a row in either list marks the monkey loaded,
 * waits two seconds, then asks the view model to remove it, passing true or false depending on the
 * handler.
 */
using Monkeys.ViewModels;
using Monkeys.Models;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control.Helpers;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Monkeys.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonkeysPage : ContentPage
    {
        VisualContainer participantsContainer;
        VisualContainer checkInContainer;
        public MonkeysPage()
        {
            InitializeComponent();
            BindingContext = new MonkeysViewModel(true);
            // The containers are fetched after InitializeComponent, since monkeyList1 and
            // monkeyList2 only exist once the XAML has loaded.
            participantsContainer = monkeyList1.GetVisualContainer();
            checkInContainer = monkeyList2.GetVisualContainer();
            participantsContainer.PropertyChanged += ParticipantsContainer_PropertyChanged;
            checkInContainer.PropertyChanged += CheckInContainer_PropertyChanged;
            participantsContainer.ChildRemoved += Container_Changes;
            checkInContainer.ChildRemoved += Container_Changes;
            participantsContainer.ChildAdded += Container_Changes;
            checkInContainer.ChildAdded += Container_Changes;
        }

        /// <summary>
        /// Runs when a row view is added or removed, resizing both lists.
        /// </summary>
        private void Container_Changes(object sender, ElementEventArgs e)
        {
            if (HeightRequest != checkInContainer.Height)
            {
                var SizeRequest = checkInContainer.Measure(-1, -1);
                // Uses the scroll rows' ViewSize, then the measured minimum height, then 40. For
                // example, ViewSize 0 and minimum 0 gives 40, so an empty list keeps a visible
                // height.
                monkeyList2.HeightRequest = checkInContainer.ScrollRows.ViewSize > 0 ? checkInContainer.ScrollRows.ViewSize : SizeRequest.Minimum.Height > 0 ? SizeRequest.Minimum.Height : 40;
            }
            if (HeightRequest != participantsContainer.Height)
            {
                var SizeRequestPart = participantsContainer.Measure(-1, -1);
                monkeyList1.HeightRequest = participantsContainer.ScrollRows.ViewSize > 0 ? participantsContainer.ScrollRows.ViewSize : SizeRequestPart.Minimum.Height > 0 ? SizeRequestPart.Minimum.Height : 40;
            }
        }

        private void CheckInContainer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the container's height are copied onto the list.
            if (e.PropertyName == "Height" && this.HeightRequest != checkInContainer.Height)
                monkeyList2.HeightRequest = checkInContainer.Height;
        }

        private void ParticipantsContainer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Height" && this.HeightRequest != participantsContainer.Height)
            {
                monkeyList1.HeightRequest = participantsContainer.Height;
            }
        }

        /// <summary>
        /// Clearing the selection raises ItemSelected with a null item, which Handle_ItemSelected
        /// ignores.
        /// </summary>
        void Handle_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        async void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = ((ListView)sender).SelectedItem as Monkey;
            if (item == null)
                return;

            await Navigation.PushAsync(new DetailsPage(item));
        }

        async void SfListView_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var item = e.ItemData as Monkey;
            if (item == null)
                return;
            // IsLoaded is set before the delay, so bound UI can show the state while the row still
            // exists.
            item.IsLoaded = true;
            await Task.Delay(2000);

            ((MonkeysViewModel)BindingContext).RemoveMonkey(item, true);            
        }

        async void CheckIn_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var item = e.ItemData as Monkey;
            if (item == null)
                return;
            item.IsLoaded = true;
            await Task.Delay(2000);

            ((MonkeysViewModel)BindingContext).RemoveMonkey(item, false);            
        }
    }
}
