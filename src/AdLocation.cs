/// <summary>
/// Places a video ad can be requested from, passed to AdsManager.ShowAds.
/// </summary>
public enum AdLocation
{
    ToiletRoom
}
