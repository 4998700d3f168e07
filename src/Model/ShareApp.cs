namespace Quanelio.Model
{
    /// <summary>The share message that the API serves.</summary>
    public class ShareApp
    {
        public string Text { get; set; }
    }
}
