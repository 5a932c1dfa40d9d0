namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a person's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The user's gender is not known.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user is a male.
        /// </summary>
        Male,

        /// <summary>
        /// The user is a female.
        /// </summary>
        Female,
    }
}
