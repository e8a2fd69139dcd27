namespace GoogleMobileAds.Common
{
    // Receives ad events from the native platform.
    internal interface IAdListener
    {
        /// <summary>
        /// One callback for each ad lifecycle step. Only the failure callback carries a message.
        /// </summary>
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
