namespace Obsalin;

using static Module1;

public class AppSettings
{
    public string PhoneFormat { get; set; }
    public string FilterPhoneInitial { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public bool IsSaveOnlyHasPhone { get; set; }
    public int IntervalListMin { get; set; }
    public int IntervalListMax { get; set; }
    public int IntervalNextPageMin { get; set; }
    public int IntervalNextPageMax { get; set; }
    public int IntervalDetailMin { get; set; }
    public int IntervalDetailMax { get; set; }
    public string FilterUrls { get; set; }

    public AppSettings()
    {
        Username = "";
        Password = "";
        this.PhoneFormat = SERT("헿", 429569982);
        this.FilterPhoneInitial = SERT("핾해핼해핹", 1249760591);
        this.IsSaveOnlyHasPhone = false;
        this.IntervalListMin = 1;
        this.IntervalListMax = 5;
        this.IntervalNextPageMin = 1;
        this.IntervalNextPageMax = 5;
        this.IntervalDetailMin = 1;
        this.IntervalDetailMax = 5;
        this.FilterUrls = SERT("", 785339560);
    }
}
