namespace Quanelio.Contracts.Services.General
{
  /// <summary>
  /// The pages shown here call only ShortTime, passing alert texts.
  /// </summary>
  public  interface IMessage
    {
        void ShortTime(string message);
        void LongTime(string message);
    }
}
