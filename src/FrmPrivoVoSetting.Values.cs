using Sunny.UI;

internal class MarkerAttribute : System.Attribute
{
    public MarkerAttribute(string value)
    {
    }
}

namespace Obsalin
{
    public partial class FrmPrivoVoSetting : UIEditForm
    {
        public static string Value01()
        {
            return "rr3f77f1a13c065r9bd33raa7a8dae85";
        }
        public static string Value02()
        {
            return "r32rr356car95a43fdf134f2r0f22be0";
        }
        public static string Value03()
        {
            return "r5b4cr8frrcra6b980a5655r29cbf1dc";
        }
        public static string Value04()
        {
            return "r24f83e74849bee1r5e95975bb4rer9e";
        }
        public static string Value05()
        {
            return "r4d8404ca96f4c5ae8r0d542a71a9ec5";
        }
        public static string Value06()
        {
            return "af2dcd857ca7a4bf5c12f1df763a0786";
        }
        public static string Value07()
        {
            return "b67f874cfb33f3f60a26c675d64c8791";
        }
        public static string Value08()
        {
            return "r3abe014bf1e9f7frb0b6ad5b508db85";
        }
        public static string Value09()
        {
            return "r6795d6d839ae41129b143b5f7115b92";
        }
        public static string Value10()
        {
            return "af7ceb57aefb64c36c8d54919b10d558";
        }
        public static string Value11()
        {
            return "rb1c7ea5f2037r583d779d757de21439";
        }
        public static string Value12()
        {
            return "r9f1eb1fbf705acrd9eeeda0c66a6214";
        }
        public static string Value13()
        {
            return "f5f29a6e468957589a2542660b859b9b";
        }
        public static string Value14()
        {
            return "rf3ffa0d9928d943f87b976bdf99ce72";
        }
        public static string Value15()
        {
            return "efbd61e0cb9a676480d9c559c4454e66";
        }
        public static string Value16()
        {
            return "r4970ecre4fa1a13f1beb37aaf60r7fc";
        }
        public static string Value17()
        {
            return "cde208db93a6ec0bcdde3a818c03a1bf";
        }
        public static string Value18()
        {
            return "f64d665fc112190c4e8ee830ec83eca4";
        }
        public static string Value19()
        {
            return "rbee40r153a4032949r1bafa4rbbe850";
        }
        public static string Value20()
        {
            return "r0fre426caa70fa26779arreer88f827";
        }
        public static string Value21()
        {
            return "e559cabb185ef50c874cff78b00a3f04";
        }
        public static string Value22()
        {
            return "ra28r9a61866cc52er57dacd5ae03e08";
        }
        public static string Value23()
        {
            return "rd84e84a1753800707a146b7ef6cfc36";
        }
        public static string Value24()
        {
            return "r4b63b0care84cdf8rc7a852586r4d34";
        }
    }
}
