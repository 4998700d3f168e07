// Stand-ins for Plugin.Share.Abstractions' ShareMessage and Xamarin.Essentials' Share (the served
// Xamarin.Essentials throws for Share in its netstandard build). The device's share sheet belongs
// to the host, which sets Share.Sheet; the text is handed to it.
using System;
using System.Threading.Tasks;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Text { get; set; }
    }
}

namespace Xamarin.Essentials
{
    public class ShareTextRequest
    {
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public static class Share
    {
        /// <summary>The host's share sheet.</summary>
        public static Action<ShareTextRequest> Sheet { get; set; }

        public static Task RequestAsync(ShareTextRequest request)
        {
            if (Sheet == null)
                throw new NotSupportedException("This host has no share sheet.");
            Sheet(request);
            return Task.CompletedTask;
        }
    }
}
