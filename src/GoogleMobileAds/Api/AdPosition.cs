namespace GoogleMobileAds.Api
{
    // Where a banner is placed on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Values are numbered explicitly, so reordering the members does not change them.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
