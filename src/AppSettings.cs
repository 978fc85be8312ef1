/*
 * Holds the program's settings with their defaults: a login name and password, a switch for saving
 * only entries that have a phone, and Min/Max pairs for three kinds of intervals. The phone
 * format, phone filter and URL filter strings get their defaults from SERT, which the using static
 * directive brings in from Module1.
 */
using static Module1;

namespace Obsalin
{
    public partial class AppSettings
    {
        public string PhoneFormat { get; set; } = SERT("", 1404629555); //Format số điện thoại
        public string FilterPhoneInitial { get; set; } = SERT("瞨", 473331609);
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public bool IsSaveOnlyHasPhone { get; set; } = false;
        /// <summary>
        /// Each Min/Max pair starts at 1 and 5, and nothing here keeps Min at or below Max.
        /// </summary>
        public int IntervalListMin { get; set; } = 1;
        public int IntervalListMax { get; set; } = 5;
        public int IntervalNextPageMin { get; set; } = 1;
        public int IntervalNextPageMax { get; set; } = 5;
        public int IntervalDetailMin { get; set; } = 1;
        public int IntervalDetailMax { get; set; } = 5;
        public string FilterUrls { get; set; } = SERT("", 1333672340);
    }
}
