namespace Quanelio.Contracts.Services.General
{
  public  interface IOrientationService
    {
        /// <summary>
        /// This contract offers only portrait; it has no other orientation member.
        /// </summary>
        void Portrait();
    }
}
