namespace Obsalin
{
    public class CarlistUser
    {
        public CarlistUser data { get; set; }
    }
}
