namespace ChartboostSDK
{
    /// <summary>
    /// Determines the level of the user's consent.
    /// More information https://answers.chartboost.com/en-us/articles/200780269#GPC
    /// </summary>
    public enum CBPIDataUseConsent
    {
        /// <summary>
        /// Default consent, same as PIDataUseConsentYes
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// The consent has been declined. This would disallow behavioral data collection.
        /// </summary>
        NoBehavioral = 0,
        /// <summary>
        /// The consent has been given. This allows for behavioral data collection.
        /// </summary>
        YesBehavioral = 1
    }
}
