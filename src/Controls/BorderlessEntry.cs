using Xamarin.Forms;

namespace Quanelio.Controls
{
    /// <summary>An entry that the platform draws without its underline or border.</summary>
    public class BorderlessEntry : Entry
    {
    }
}
