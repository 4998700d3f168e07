namespace Quanelio.Model
{
    public class DeviceDB
    {
        /// <summary>
        /// The only field, held as a string rather than a Guid.
        /// </summary>
        public string DeviceGUID { get; set; }
    }
}
