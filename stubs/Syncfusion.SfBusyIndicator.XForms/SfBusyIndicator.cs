// Stand-in for Syncfusion's SfBusyIndicator (Syncfusion.SfBusyIndicator.XForms, not served): a view
// that holds its busy state and title; its animation is the renderer's and is not drawn here.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    public enum AnimationTypes { Ball }

    public class SfBusyIndicator : View
    {
        public string Title { get; set; }
        public AnimationTypes AnimationType { get; set; }
        public double ViewBoxHeight { get; set; }
        public double ViewBoxWidth { get; set; }
        public Color TextColor { get; set; }
        public bool EnableAnimation { get; set; }
        public double Duration { get; set; }
        public bool IsBusy { get; set; }
    }
}
