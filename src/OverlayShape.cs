/*
 * Three overlay shapes; Circle is 0, so it is the default value.
 */
namespace Quanelio
{
    public enum OverlayShape
    {
        Circle,
        Heart,
        Square
    }
}
