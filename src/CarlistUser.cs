/*
 * Wraps one CarlistUserData in a property named data.
 */
namespace Obsalin
{
    public class CarlistUser
    {
        public CarlistUserData data { get; set; }
    }
}
