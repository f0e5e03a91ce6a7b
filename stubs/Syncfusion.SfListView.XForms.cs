// Stand-in for Syncfusion.SfListView.XForms, which NuGet does not serve here: item views in rows, with no drawing.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : View
    {
        internal readonly VisualContainer Container;

        public SfListView() => Container = new VisualContainer(this);

        public IEnumerable ItemsSource { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public double ItemSize { get; set; }
        public GridLayout LayoutManager { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        // The host's touch on the item view at index, or past the last one where no item is.
        public void Tap(int index) => ItemTapped?.Invoke(this, new ItemTappedEventArgs { ItemData = Container.Children.ElementAtOrDefault(index)?.BindingContext });

        public override void Layout() => Container.Follow();
    }

    public class GridLayout : BindableObject
    {
        public int SpanCount { get; set; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public object ItemData { get; internal set; }
    }

    public class ScrollAxisBase
    {
        public double ViewSize { get; internal set; }
    }

    public class VisualContainer(SfListView listView) : Layout<View>
    {
        public ScrollAxisBase ScrollRows { get; } = new ScrollAxisBase();

        /// <summary>
        /// Items are read only here, when Layout runs: a null ItemsSource throws in the foreach,
        /// and an ItemsSource set later is never shown, whereas Syncfusion's list view follows
        /// changes to its ItemsSource.
        /// </summary>
        internal void Follow()
        {
            var index = 0;
            foreach (var item in listView.ItemsSource)
                Insert(index++, item);
            if (listView.ItemsSource is INotifyCollectionChanged items)
                items.CollectionChanged += ItemsChanged;
        }

        void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var item in e.OldItems ?? new object[0])
            {
                Children.RemoveAt(e.OldStartingIndex);
                Resize();
                OnChildChanged(false);
            }
            var index = e.NewStartingIndex;
            foreach (var item in e.NewItems ?? new object[0])
                Insert(index++, item);
        }

        void Insert(int index, object item)
        {
            var view = ((ViewCell)listView.ItemTemplate.CreateContent()).View;
            view.BindingContext = item;
            Children.Insert(index, view);
            Resize();
            OnChildChanged(true);
        }

        void Resize()
        {
            var span = listView.LayoutManager.SpanCount;
            Height = ScrollRows.ViewSize = (Children.Count + span - 1) / span * listView.ItemSize;
        }
    }
}

namespace Syncfusion.ListView.XForms.Control.Helpers
{
    public static class ListViewHelper
    {
        public static VisualContainer GetVisualContainer(this SfListView listView) => listView.Container;
    }
}
