namespace Quanelio.Utility
{
    public static class Constants
    {
        /// <summary>How many display screens the device shows the app on; the host sets it.</summary>
        public static int NoofDisplayScreens { get; set; } = 1;
    }
}
