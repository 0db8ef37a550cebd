/// <summary>
/// When its event fires, shows the ads dialog and logs an analytics event, doing nothing if the
/// dialog is already open.
/// </summary>
public class ATM : InteractiveObject
{
    public override void EventWorked()
    {
        if (!GameController2.Instance.dialogShowAds.activeSelf)
        {
            GameController2.Instance.dialogShowAds.SetActive(true);
            UnityEngine.Analytics.Analytics.CustomEvent("Open dialogShowAds ATM");
        }
    }
}
