// Stand-in for SfShimmer and SfAvatarView of Syncfusion.Core.XForms, which NuGet does not serve here: no drawing.
using Xamarin.Forms;

namespace Syncfusion.XForms.Shimmer
{
    public class SfShimmer : View
    {
        /// <summary>
        /// Setting it raises no PropertyChanged, unlike Syncfusion, where it is a bindable
        /// property.
        /// </summary>
        public bool IsActive { get; set; }
        public View CustomView { get; set; }
        public View Content { get; set; }
    }
}

namespace Syncfusion.XForms.AvatarView
{
    public enum ContentType
    {
        Default,
        Custom
    }

    public class SfAvatarView : View
    {
        public ContentType ContentType { get; set; }
        public object ImageSource { get; set; }
    }
}
