// Stand-in for Xamarin.Forms, which NuGet does not serve here: the members the app calls, with no renderer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class BindableObject : INotifyPropertyChanged
    {
        object bindingContext;

        public event PropertyChangedEventHandler PropertyChanged;

        public object BindingContext
        {
            get => bindingContext;
            set
            {
                bindingContext = value;
                OnBindingContextChanged();
                OnPropertyChanged();
            }
        }

        protected virtual void OnBindingContextChanged() { }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public class Element : BindableObject
    {
        internal readonly List<Element> Kids = new List<Element>();

        public event EventHandler<ElementEventArgs> ChildAdded;
        public event EventHandler<ElementEventArgs> ChildRemoved;

        // The host lays the page out once it is built.
        public virtual void Layout()
        {
            foreach (var kid in Kids)
                kid.Layout();
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var kid in Kids)
                kid.BindingContext = BindingContext;
        }

        protected void OnChildChanged(bool added) => (added ? ChildAdded : ChildRemoved)?.Invoke(this, new ElementEventArgs());
    }

    public class ElementEventArgs : EventArgs { }

    public struct Size
    {
        public double Height;
    }

    public struct SizeRequest
    {
        public Size Minimum;
    }

    public class VisualElement : Element
    {
        double height;

        /// <summary>
        /// HeightRequest and IsVisible raise no PropertyChanged here, unlike the bindable
        /// properties of Xamarin.Forms.
        /// </summary>
        public double HeightRequest { get; set; } = -1;
        public bool IsVisible { get; set; } = true;

        public double Height
        {
            get => height;
            protected set
            {
                height = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Ignores both constraints and reports the current Height as the minimum, where
        /// Xamarin.Forms measures the element.
        /// </summary>
        public SizeRequest Measure(double widthConstraint, double heightConstraint) => new SizeRequest { Minimum = new Size { Height = Height } };
    }

    public class View : VisualElement { }

    public class Layout<T> : View where T : View
    {
        /// <summary>
        /// A plain list: adding a view here sets no parent and passes on no BindingContext, unlike
        /// Xamarin.Forms layouts.
        /// </summary>
        public IList<T> Children { get; } = new List<T>();
    }

    public class StackLayout : Layout<View> { }

    public class Grid : Layout<View> { }

    public class Label : View { }

    public class Frame : View { }

    public class ListView : View
    {
        public object SelectedItem { get; set; }
    }

    public class SelectedItemChangedEventArgs : EventArgs { }

    public class ViewCell : Element
    {
        public View View { get; set; }
    }

    public class DataTemplate(Func<object> loadTemplate)
    {
        public object CreateContent() => loadTemplate();
    }

    public class ResourceDictionary : Dictionary<string, object> { }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public interface INavigation
    {
        Task PushAsync(Page page);
    }

    public class Page : VisualElement
    {
        public string Title { get; set; }
        public ResourceDictionary Resources { get; set; }
        /// <summary>
        /// Never set, so it stays null, whereas a Xamarin.Forms page always has one.
        /// </summary>
        public INavigation Navigation { get; }
    }

    public class ContentPage : Page
    {
        public View Content { get; set; }
    }

    public class Application
    {
        public Page MainPage { get; set; }
    }
}
