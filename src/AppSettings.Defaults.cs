/*
 * Constructor gives every AppSettings property its starting default.
 */
namespace Obsalin;

using static Module1;

public partial class AppSettings
{
    public AppSettings()
    {
        Username = "";
        Password = "";
        // The phone format, phone filter and URL filter come from SERT calls, not literals.
        this.PhoneFormat = SERT("헿", 429569982);
        this.FilterPhoneInitial = SERT("핾해핼해핹", 1249760591);
        this.IsSaveOnlyHasPhone = false;
        // The list, next page and detail intervals each start at Min 1, Max 5.
        this.IntervalListMin = 1;
        this.IntervalListMax = 5;
        this.IntervalNextPageMin = 1;
        this.IntervalNextPageMax = 5;
        this.IntervalDetailMin = 1;
        this.IntervalDetailMax = 5;
        this.FilterUrls = SERT("", 785339560);
    }
}
