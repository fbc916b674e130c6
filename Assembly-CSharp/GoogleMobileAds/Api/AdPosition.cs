namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdPosition specifies where an ad is placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad position top.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Ad position bottom.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Ad position top left. Not supported on Unity 5 and up.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Ad position top right. Not supported on Unity 5 and up.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Ad position bottom left. Not supported on Unity 5 and up.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Ad position bottom right. Not supported on Unity 5 and up.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Ad position center. Not supported on Unity 5 and up.
        /// </summary>
        Center = 6
    }
}
