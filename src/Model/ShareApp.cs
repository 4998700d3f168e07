namespace Quanelio.Model
{
    /// <summary>The share message that the API serves; the app reads none of its fields.</summary>
    public class ShareApp
    {
    }
}
