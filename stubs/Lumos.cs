// Stand-in for the Lumos analytics service the scripts name: only the app id that LumosUtil reads.
public class Lumos
{
    public static string appId = "local";
}
