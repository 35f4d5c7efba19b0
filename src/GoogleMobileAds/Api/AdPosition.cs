namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position where the banner may be shown on the screen.
    /// </summary>
    public enum AdPosition {
        /// <summary>
        /// Banner Position : Top
        /// </summary>
        Top,

        /// <summary>
        /// Banner Position : Bottom
        /// </summary>
        Bottom,

        /// <summary>
        /// Banner Position : TopLeft
        /// </summary>
        TopLeft,

        /// <summary>
        /// Banner Position : TopRight
        /// </summary>
        TopRight,

        /// <summary>
        /// Banner Position: BottomLeft
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Banner Position : BottomRight
        /// </summary>
        BottomRight,

        ///  <summary>
        /// Banner Position : Center
        /// </summary>
        Center
    }
}
