namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of the ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Values follow declaration order, so add new positions only at the end.
        /// </summary>
        TopLeft,

        TopRight,

        BottomLeft,

        BottomRight,

        Center,
    }
}
