namespace Obsalin
{
    public class AutoguideCoBwUser
    {
        public AutoguideCoBwUserData data { get; set; }
    }
}
