namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    ///  Class representing an AdFailedToLoadEventArgs.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the Message attributed to this AdFailedToLoadEventArgs.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}
